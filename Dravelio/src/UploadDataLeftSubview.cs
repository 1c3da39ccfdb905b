/*
 * View class registered for the upload pane nib; UploadDataLeftSubviewController casts its view to
 * this type. Both native constructors call an empty initialization hook.
 */
using System;

using Foundation;
using AppKit;

using Alterix.Common.PCL;

namespace Dravelio
{
	[Register ("UploadDataLeftSubview")]
	public class UploadDataLeftSubview : NSView
	{
		public UploadDataLeftSubview (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public UploadDataLeftSubview (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

		void Initialize ()
		{
		}

		void ReleaseDesignerOutlets ()
		{
		}
	}
}
