using Foundation;

namespace Dravelio
{
	[Register ("MeasuresInputViewController")]
	partial class MeasuresInputViewController
	{
		[Outlet]
		AppKit.NSButton buttonAddMeasurmentsSet { get; set; }

		[Outlet]
		AppKit.NSButton buttonCompareToStandards { get; set; }

		[Outlet]
		AppKit.NSButton buttonExport { get; set; }

		[Outlet]
		AppKit.NSSegmentedControl sexSegmentedControl { get; set; }

		[Outlet]
		AppKit.NSTextField sexTextField { get; set; }

		[Outlet]
		AppKit.NSTableView tableView { get; set; }

		void ReleaseDesignerOutlets ()
		{
			if (buttonAddMeasurmentsSet != null) {
				buttonAddMeasurmentsSet.Dispose ();
				buttonAddMeasurmentsSet = null;
			}

			if (buttonCompareToStandards != null) {
				buttonCompareToStandards.Dispose ();
				buttonCompareToStandards = null;
			}

			if (buttonExport != null) {
				buttonExport.Dispose ();
				buttonExport = null;
			}

			if (sexSegmentedControl != null) {
				sexSegmentedControl.Dispose ();
				sexSegmentedControl = null;
			}

			if (sexTextField != null) {
				sexTextField.Dispose ();
				sexTextField = null;
			}

			if (tableView != null) {
				tableView.Dispose ();
				tableView = null;
			}
		}
	}
}
