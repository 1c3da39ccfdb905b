/*
 * A view whose only behaviour is a white background: AwakeFromNib gives it a new white layer, and
 * the constructors do nothing else.
 */
using System;

using Foundation;
using AppKit;
using CoreGraphics;
using CoreAnimation;

namespace Dravelio
{
    [Register("GraphView")]
    public class GraphView : NSView
    {
        #region Constructors

        // Called when created from unmanaged code
        public GraphView (IntPtr handle) : base (handle)
        {
            Initialize ();
        }
        
        // Called when created directly from a XIB file
        [Export ("initWithCoder:")]
        public GraphView (NSCoder coder) : base (coder)
        {
            Initialize ();
        }

        private void Initialize()
        {
            
        }
        #endregion


        #region module methods

        public override void AwakeFromNib ()
        {
            base.AwakeFromNib ();
        
            // A fresh layer replaces the default backing layer, so the background colour is the
            // only visual set here.
            CALayer layer = new CALayer ();

            layer.BackgroundColor = new CGColor (1.0f,1.0f,1.0f);
            WantsLayer = true;
            Layer = layer;
        }

        private void ReleaseDesignerOutlets ()
        {
        }

        #endregion
    }
}
