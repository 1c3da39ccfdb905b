/*
 * Entry point: initializes AppKit, then hands control to the application run loop.
 */
using AppKit;

namespace Dravelio
{
	class MainClass
	{
		static void Main (string[] args)
		{
			NSApplication.Init ();
			NSApplication.Main (args);
		}
	}
}
