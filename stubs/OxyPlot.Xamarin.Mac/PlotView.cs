// Stand-in for OxyPlot's macOS view (OxyPlot.Xamarin.Mac), written from the project's calls: it
// holds its plot model and passes mouse events on to it; it draws nothing. The screen shows its
// title with each series and its number of points.
using System.Linq;
using AppKit;
using OxyPlot.Series;

namespace OxyPlot.Xamarin.Mac
{
    public class PlotView : NSView
    {
        public PlotModel Model { get; set; }

        public override void MouseDown(NSEvent theEvent)
        {
            Model?.HandleMouseDown(this, new OxyMouseDownEventArgs { Position = Position(theEvent), ChangedButton = OxyMouseButton.Left, ClickCount = (int)theEvent.ClickCount });
        }

        public override void MouseMoved(NSEvent theEvent)
        {
            Model?.HandleMouseMove(this, new OxyMouseEventArgs { Position = Position(theEvent) });
        }

        public override void MouseDragged(NSEvent theEvent)
        {
            Model?.HandleMouseMove(this, new OxyMouseEventArgs { Position = Position(theEvent) });
        }

        public override void MouseEntered(NSEvent theEvent)
        {
            Model?.HandleMouseEnter(this, new OxyMouseEventArgs { Position = Position(theEvent) });
        }

        static ScreenPoint Position(NSEvent theEvent)
        {
            return new ScreenPoint(theEvent.LocationInWindow.X, theEvent.LocationInWindow.Y);
        }

        internal override string Describe(string name)
        {
            if (Model == null)
                return "plot" + name + ": (no model)";
            var series = Model.Series.Select(s => s.Title + " " + ((s as DataPointSeries)?.Points.Count ?? 0));
            return "plot" + name + ": " + Model.Title + ": " + string.Join(", ", series);
        }
    }
}
