/*
 * Manages manual measurement entry. It owns the list of DataRow objects, serves it to a table of
 * MeasureCell views, and sends it to the main window controller for comparison or export. Each
 * cell reads its row by index and writes edits back through DataChangedForRow. Adding or removing
 * a row changes the list and reloads the table, which rebuilds the cells with fresh indices. The
 * application type fixes the week range, the values of new rows and whether the sex control is
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using Foundation;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;

namespace Dravelio
{
	public partial class MeasuresInputViewController : NSViewController
	{
		/// <summary>
		/// Created by Initialize in every constructor; each cell's mCellTableViewIndex is a
		/// position in this list.
		/// </summary>
		public List<DataRow> measurements;

		#region Constructors

		// Called when created from unmanaged code
		public MeasuresInputViewController (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public MeasuresInputViewController (NSCoder coder) : base (coder)
		{
			Initialize ();
		}
		
		// Call to load from the XIB/NIB file
		public MeasuresInputViewController () : base ("MeasuresInputView", NSBundle.MainBundle)
		{
			Initialize ();
		}

		void Initialize()
		{
			this.measurements = new List<DataRow>();
		}

		#endregion

		#region Methods
		
		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();
			
			// The exported selectors in the Delegates region answer the table's delegate and
			// data-source calls.
			tableView.WeakDelegate = this;
			tableView.WeakDataSource = this;
			tableView.SelectionHighlightStyle = NSTableViewSelectionHighlightStyle.None;
			
			tableView.EnclosingScrollView.HasVerticalScroller = false;

			NSNotificationCenter.DefaultCenter.AddObserver((NSString)"com.b-i.oxford.Nortatro-osx.languageChanged", this.AppLanguageChanged);

			// Segment 0 means male throughout this class, in row creation as well as in the Gender
			// passed on.
			this.sexSegmentedControl.SelectedSegment = 0;

			this.UpdateLabels();
		}

		/// <summary>
		/// Hides NSViewController.View with a typed version; the cast expects the loaded root view
		/// to be a MeasuresInputView.
		/// </summary>
		new public MeasuresInputView View {
			get {
				return (MeasuresInputView)base.View;
			}
		}

		public void DataChangedForRow(int rowIndex, DataRow dataRow)
		{
			// Cells pass back the same DataRow object they edited, so this stores the current
			// state of that row at its position.
			this.measurements [rowIndex] = dataRow;
		}

		public void ReloadData()
		{
			this.tableView.ReloadData();
		}

		/// <summary>
		/// Also subtracted from GestationalWeek to find the week combo index; any type other than
		/// Fetal or Preterm gets 0.
		/// </summary>
		public static int getWeekMinimum()
		{
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				return 14;
			} else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				return 27;
			} else {
				return 0;
			}
		}


		/// <summary>
		/// Inclusive upper bound of the week combo, so Fetal offers 14 to 27 (14 entries) and
		/// Preterm 27 to 64 (38 entries).
		/// </summary>
		public static int getWeekMaximum()
		{
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				return 27;
			} else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				return 64;
			} else {
				return 1;
			}
		}

		/// <summary>
		/// Indices at or past Count are ignored, yet the table is still reloaded so every visible
		/// cell is rebuilt.
		/// </summary>
		public void removeMeasurmentAtIndex(int index)
		{
			if (this.measurements != null && this.measurements.Count > index) {
				this.measurements.RemoveAt (index);
			}

			this.ReloadData ();
		}

		private void AppLanguageChanged(NSNotification obj)
		{
			this.UpdateLabels ();
		}

		/// <summary>
		/// In Fetal mode the sex control is hidden and the newborn caption is replaced with the
		/// fetal one.
		/// </summary>
		private void UpdateLabels()
		{
			this.sexSegmentedControl.SetLabel(LanguageHelper.GetTranslation("MANUAL_ENTRY_MALE"), 0);
			this.sexSegmentedControl.SetLabel(LanguageHelper.GetTranslation("MANUAL_ENTRY_FEMALE"), 1);
			this.sexTextField.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_NEWBORN");

			this.buttonAddMeasurmentsSet.Title = LanguageHelper.GetTranslation("MANUAL_ENTRY_ADD_BTN");
			this.buttonCompareToStandards.Title = LanguageHelper.GetTranslation("MANUAL_ENTRY_COMPARE_BTN");
			this.buttonExport.Title = LanguageHelper.GetTranslation("MANUAL_ENTRY_EXPORT");

			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				this.sexSegmentedControl.Hidden = true;
				this.sexTextField.StringValue = LanguageHelper.GetTranslation("MANUAL_ENTRY_FETAL");
			}
		}


		#endregion


		#region Actions

		[Export("addMeasurmentsSetButtonPressed:")]
		private void action_addMeasurmentsSetButtonPressed(NSObject sender)
		{
			// New rows start at the minimum week with day 0, so GestationalAge is week * 7: 14 * 7
			// = 98 for Fetal and 27 * 7 = 189 for Preterm.
			DataRow dataRowfetal = new DataRow (){
				Sex = this.sexSegmentedControl.SelectedSegment == 0 ? "Male" : "Female",
				AbdominalCircumference = 0,
				BiparietalDiameter = 0,
				FemurLength = 0,
				HeadCircumference = 0,
				OccipitofrontalDiameter = 0,
				GestationalDay = 0,
				GestationalWeek = 14,
				GestationalAge = 98
			};

			// Used for Preterm when segment 0 is selected, with its sex fixed as "Male".
			DataRow dataRow = new DataRow
			{
				Sex = "Male",
				HeadCircumference = 0,
				Length = 0,
				Weight = 0,
				GestationalDay = 0,
				GestationalWeek = 27,
				GestationalAge = 189
			};

			// Used for Preterm when another segment is selected, so its sex comes out "Female".
			DataRow dataRownewborn = new DataRow
			{
				Sex = this.sexSegmentedControl.SelectedSegment == 0 ? "Male" : "Female",
				HeadCircumference = 0,
				Length = 0,
				Weight = 0,
				GestationalDay = 0,
				GestationalWeek = 27,
				GestationalAge = 189
			};

			// Exactly one row is added for Fetal or Preterm; for any other type none is added, but
			// the table still reloads.
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				this.measurements.Add (dataRowfetal);
			}

			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				
				if (this.sexSegmentedControl.SelectedSegment == 0) {
					this.measurements.Add (dataRow);
				}else{
					this.measurements.Add (dataRownewborn);
				}

			}

			this.ReloadData ();
		}

		[Export("compareToStandardsButtonPressed:")]
		private void action_compareToStandardsButtonPressed(NSObject sender)
		{
			// An empty list is never sent for comparison.
			if (this.measurements.Count () == 0) {
				return;
			}

			// The first application window is taken as the main window; its controller receives
			// the gender and the whole list.
			MainWindow window = NSApplication.SharedApplication.Windows[0] as MainWindow;

			var mainWC = ((MainWindowController)window.WindowController);

			if (mainWC != null)
			{
				Gender gender = this.sexSegmentedControl.SelectedSegment == 0 ? Gender.Male : Gender.Female;
				mainWC.CompareToStandards(gender, this.measurements);
			}
		}

		[Export("exportButtonPressed:")]
		private void action_exportButtonPressed(NSObject sender)
		{

			if (this.measurements.Count () == 0) {
				return;
			}

			MainWindow window = NSApplication.SharedApplication.Windows[0] as MainWindow;

			var mainWC = ((MainWindowController)window.WindowController);

			if (mainWC != null)
			{
				// Same gender mapping and list as the comparison action.
				mainWC.Export (this.sexSegmentedControl.SelectedSegment == 0 ? Gender.Male : Gender.Female, this.measurements);
			}
		}

		[Export("sexSegmentedControlValueChanged:")]
		private void action_sexSegmentedControlValueChanged (NSObject sender)
		{

		}

		#endregion

		#region Delegates

		[Export("numberOfRowsInTableView:")]
		public virtual nint GetRowCount(NSTableView tableView)
		{
			// A null list counts as zero rows.
			int rows = this.measurements != null ? this.measurements.Count : 0;
			return rows;
		}

		[Export("selectionShouldChangeInTableView:")]
		public virtual bool SelectionShouldChange(NSTableView tableView)
		{
			return true;
		}

		[Export("tableView:sizeToFitWidthOfColumn:")]
		public virtual nfloat GetSizeToFitColumnWidth(NSTableView tableView, nint column)
		{
			// Every column reports a fitted width of 10.
			return 10;
		}

		[Export("tableView:willDisplayCell:forTableColumn:row:")]
		public virtual void WillDisplayCell (NSTableView tableView, NSObject cell, NSTableColumn tableColumn, nint row)
		{
		}

		[Export("tableView:objectValueForTableColumn:row:")]
		public virtual NSObject GetObjectValue(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			// The MeasureCell column gets a fixed placeholder string, and every other column gets
			// null.
			if (tableColumn.Identifier == "MeasureCell")
			{
				return new NSString("Data for Measure Cell");
			}

			return null;
		}

		[Export("tableView:viewForTableColumn:row:")]
		public virtual NSView ViewForTableColumn(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			if (tableColumn.Identifier == "MeasureCell")
			{
				// No owner: a cell view made with this controller as owner would send it AwakeFromNib
				// again, resetting the sex choice and adding one more language observer.
				MeasureCell view = tableView.MakeView("MeasureCell", null) as MeasureCell;

				// Row numbers shown to the user are 1-based, so row 0 reads "Data 1".
				view.TextField.StringValue = "Data " + (row + 1);
				view.mMeasuresInputViewController = this;
				// The index is set before setDataRow so that a reused cell writes to the right
				// slot.
				view.mCellTableViewIndex = row;

				var datarow = this.measurements[(int)row];
				view.setDataRow(datarow);

				return view;
			}

			return null;
		}

		#endregion
	}
}
