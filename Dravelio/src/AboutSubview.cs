using System;
using Foundation;
using AppKit;
using CoreAnimation;
using CoreGraphics;

namespace Dravelio
{
	/// <summary>
	/// Plain NSView registered for the About layout. It adds no drawing or state of its own.
	/// </summary>
	[Register ("AboutSubview")]
	public class AboutSubview : NSView
	{
		#region Constructors

		// Called when created from unmanaged code
		public AboutSubview (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public AboutSubview (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

        // Shared initialization code
		void Initialize ()
		{

		}
		#endregion

        #region Private Methods

        void ReleaseDesignerOutlets()
		{
		}
		#endregion
	}
}
