/*
 * Starts the main window once launch finishes. Also holds the app-wide application type, which
 * MainWindowController reads for the title, the labels and the calculations.
 */
using AppKit;
using Foundation;
using Alterix.Common.PCL;

namespace Dravelio
{
	[Register ("AppDelegate")]
	public class AppDelegate : NSApplicationDelegate
	{
		MainWindowController mainWindowController;

		public AppDelegate ()
		{
		}

		public static ApplicationType APPLICATION_TYPE = ApplicationType.Preterm;

		public override void DidFinishLaunching (NSNotification notification)
		{
			mainWindowController = new MainWindowController ();
			mainWindowController.Window.MakeKeyAndOrderFront (this);
		}
	}
}
