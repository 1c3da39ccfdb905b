using System;
using Foundation;
using AppKit;
using CoreAnimation;
using CoreGraphics;
using Alterix.Common.PCL;

namespace Dravelio
{
	/// <summary>
	/// Layer-backed view with a white background, set up during construction so both creation paths
	/// get it.
	/// </summary>
	[Register ("HelpSubview")]
	public class HelpSubview : NSView
	{
		#region Constructors
		// Called when created from unmanaged code
		public HelpSubview (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public HelpSubview (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

        // Shared initialization code
		void Initialize ()
		{
            CALayer layer = new CALayer();
            // Opaque white (grey 1.0, alpha 1.0) behind the help content.
            layer.BackgroundColor = new CGColor(1.0f, 1.0f, 1.0f);
            // Turns on layer backing before the custom layer is assigned, so AppKit hosts that
            // layer as the view's backing layer.
            WantsLayer = true;
		    Layer = layer;
		}
        #endregion
        #region Private Methods

        void ReleaseDesignerOutlets()
		{
		}
        #endregion
    }
}
