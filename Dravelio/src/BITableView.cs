using System;
using AppKit;
using CoreGraphics;
using Foundation;

namespace Dravelio
{
    [Register("BITableView")]
    public class BITableView : NSTableView
    {
        public BITableView(IntPtr handle) : base(handle)
        {

        }

        /// <summary>
        /// Draws only the group separators; the default grid is not drawn.
        /// </summary>
        public override void DrawGrid(CGRect clipRect)
        {
            //draw gray spacers between the column groups
            //get indexes to see wich columns we need to draw column rectangles
            var indexes = GetColumnIndexesInRect(clipRect);

            //draw gray rectangle on the right side of the first, third, sixth and ninth column 
            NSColor.FromSrgb(0.6f, 0.6f, 0.6f, 1).Set();

            foreach (int item in indexes)
            {
                // Separators follow columns 0, 2, 5 and 8, so reordering or adding columns shifts
                // the groups.
                if (item == 0 || item == 2 || item == 5 || item == 8)
                {
                    //get columns rectangle
                    CGRect rect = RectForColumn(item);
                    //setup border rectangle 
                    CGRect borderRect = new CGRect(
                        rect.GetMaxX() - 2,
                        rect.GetMinY(),
                        4,
                        rect.Height);
                    //fill it out
                    var path = NSBezierPath.FromRect(borderRect);
                    path.Fill();
                }

            }
        }

    private void ReleaseDesignerOutlets ()
    {
    }
}
}
