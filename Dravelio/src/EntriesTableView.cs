using System;
using Foundation;
using AppKit;
using CoreAnimation;
using CoreGraphics;

namespace Dravelio
{
	/// <summary>
	/// Container view that paints a white background once it has been loaded from the nib.
	/// </summary>
	[Register ("EntriesTableView")]
	public class EntriesTableView : NSView
	{
		#region Constructors
		// Called when created from unmanaged code
		public EntriesTableView (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public EntriesTableView (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

        // Shared initialization code
		void Initialize ()
		{

		}
        #endregion
    
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Set up in AwakeFromNib rather than Initialize, so this applies only to instances
            // loaded from a nib.
            CALayer layer = new CALayer();
            layer.BackgroundColor = new CGColor(1.0f, 1.0f, 1.0f);
            // Layer backing is enabled before assigning the custom layer, so the view is backed by
            // this white layer.
            WantsLayer = true;
            Layer = layer;
        }
    }
}
