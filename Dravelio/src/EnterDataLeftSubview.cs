/*
 * Native view class registered under its own name so a nib can create it; both native constructors
 * call an empty initialization hook.
 */
using System;

using Foundation;
using AppKit;

namespace Dravelio
{
	[Register ("EnterDataLeftSubview")]
	public class EnterDataLeftSubview : NSView
	{
		public EnterDataLeftSubview (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public EnterDataLeftSubview (NSCoder coder) : base (coder)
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
