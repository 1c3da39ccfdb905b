/*
 * Rewrites mouse events for an OxyPlot macOS plot view before the base class handles them. Each
 * override converts the event's window location into this view's coordinate space. It then builds
 * a new NSEvent that carries that point along with the original type, modifiers, timestamp,
 * window, context and event number, and passes the copy to the matching base handler. Down, moved
 * and dragged events are rebuilt as mouse events, and entered events as enter/exit events.
 */
using System;
using OxyPlot;
using OxyPlot.Xamarin.Mac;
using AppKit;
using CoreGraphics;

namespace Dravelio
{
	public class CustomPlotView : PlotView
	{
		public CustomPlotView ()
		{
		}

		public override void MouseDown (NSEvent theEvent)
		{
			// A null view means the source point is read in window coordinates, which is what
			// LocationInWindow gives.
			CGPoint nPoint = ConvertPointFromView (theEvent.LocationInWindow, null);
			// Every field except the location is copied from the incoming event, so the base
			// handler sees the same click count and pressure.
			NSEvent nEvent = NSEvent.MouseEvent (
				theEvent.Type,
				nPoint,
				theEvent.ModifierFlags,
				theEvent.Timestamp,
				theEvent.WindowNumber,
				theEvent.Context,
				theEvent.EventNumber,
				theEvent.ClickCount,
				theEvent.Pressure
			);

			// The base handler receives the rebuilt event, never the original.
			base.MouseDown (nEvent);
		}

		public override void MouseMoved (NSEvent theEvent)
		{
			Console.WriteLine("MouseMoved");

			CGPoint nPoint = ConvertPointFromView (theEvent.LocationInWindow, null);
			NSEvent nEvent = NSEvent.MouseEvent (
				theEvent.Type,
				nPoint,
				theEvent.ModifierFlags,
				theEvent.Timestamp,
				theEvent.WindowNumber,
				theEvent.Context,
				theEvent.EventNumber,
				theEvent.ClickCount,
				theEvent.Pressure
			);

			base.MouseMoved (nEvent);
		}



		public override void MouseDragged (NSEvent theEvent)
		{
			CGPoint nPoint = ConvertPointFromView (theEvent.LocationInWindow, null);
			NSEvent nEvent = NSEvent.MouseEvent (
				theEvent.Type,
				nPoint,
				theEvent.ModifierFlags,
				theEvent.Timestamp,
				theEvent.WindowNumber,
				theEvent.Context,
				theEvent.EventNumber,
				theEvent.ClickCount,
				theEvent.Pressure
			);

			base.MouseDragged (nEvent);
		}

		/// <summary>
		/// Enter events are converted the same way before they reach the base class; an enter
		/// event has a tracking number in place of a click count, so it is rebuilt as one.
		/// </summary>
		public override void MouseEntered (NSEvent theEvent)
		{
			Console.WriteLine("MouseEntered");

			CGPoint nPoint = ConvertPointFromView (theEvent.LocationInWindow, null);
			NSEvent nEvent = NSEvent.EnterExitEvent (
				theEvent.Type,
				nPoint,
				theEvent.ModifierFlags,
				theEvent.Timestamp,
				theEvent.WindowNumber,
				theEvent.Context,
				theEvent.EventNumber,
				theEvent.TrackingNumber,
				theEvent.UserData
			);

			base.MouseEntered (nEvent);
		}
	}
}
