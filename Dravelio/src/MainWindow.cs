/*
 * Window class registered for the MainWindow nib; MainWindowController casts its window to this
 * type. Both native constructors, used when the nib is loaded or decoded, call the same empty
 * initialization hook.
 */
using System;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using Alterix.Common.PCL.Services;
using Alterix.Reporting;

using AppKit;
using CoreGraphics;
using Foundation;

namespace Dravelio
{
	[Register ("MainWindow")]
	public class MainWindow : NSWindow
	{
		public MainWindow (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public MainWindow (NSCoder coder) : base (coder)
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
