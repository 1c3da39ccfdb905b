/*
 * Shows and edits one DataRow of measurements in a table cell. AwakeFromNib fills the day and week
 * combos, makes the cell the delegate of its text fields and subscribes to language changes.
 * setDataRow then loads a row into the controls through UpdateLabels. Every text edit or combo
 * change runs notifyDataChanged, which copies the controls back into the row and hands it to the
 * controller at mCellTableViewIndex. The application type decides which labels are set, which
 * fields are hidden and which values are loaded.
 */
using System;
using Foundation;
using AppKit;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL;

namespace Dravelio
{
	public partial class MeasureCell : NSTableCellView
	{
		/// <summary>
		/// Null until setDataRow; UpdateLabels checks for null before loading values, but
		/// notifyDataChanged expects a row to be set.
		/// </summary>
		private DataRow dataRow;

		#region Constructors

		// Called when created from unmanaged code
		public MeasureCell (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public MeasureCell (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

		/// <summary>
		/// Receives edits and removal requests; ViewForTableColumn sets it before setDataRow, and
		/// both notifyDataChanged and the remove action dereference it.
		/// </summary>
		public MeasuresInputViewController mMeasuresInputViewController { get; set; }

		/// <summary>
		/// Position of this cell's row in the controller's measurements list, reassigned each time
		/// the table asks for the view.
		/// </summary>
		public nint mCellTableViewIndex { get; set; }
		#endregion

		#region Methods
		// Shared initialization code
		void Initialize ()
		{
			
		}

		/// <summary>
		/// The controls are refreshed as soon as the row is stored.
		/// </summary>
		public void setDataRow(DataRow _dataRow)
		{
			this.dataRow = _dataRow;
			this.UpdateLabels ();
		}

		public bool isDataValid ()
		{
			return false;
		}
		/// <summary>
		/// Public wrappers expose the designer outlets, which are declared without an access
		/// modifier.
		/// </summary>
		public NSButton mButtonRemove {
			get {
				return this.buttonRemove;
			}
		}

		public NSTextField mTxtAbdominalCircumference {
			get {
				return this.txtAbdominalCircumference;
			}
		}
		public NSTextField mTxtBiparietalDiameter {
			get {
				return this.txtBiparietalDiameter;
			}
		}
		public NSTextField mTxtFemurLength {
			get {
				return this.txtFemurLength;
			}
		}
		public NSTextField mTxtHeadCircumference {
			get {
				return this.txtHeadCircumference;
			}
		}
		public NSTextField mTxtOccipitofrontalCircumference {
			get {
				return this.txtOccipitofrontalCircumference;
			}
		}
		public NSComboBox mComboBoxWeek {
			get {
				return this.comboWeek;
			}
		}
		public NSComboBox mComboBoxDay {
			get {
				return this.comboDay;
			}
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib ();

			this.comboDay.RemoveAll ();
			this.comboWeek.RemoveAll ();

			// Days 0 to 6 give seven items whose index equals their value, so UpdateLabels can
			// select GestationalDay directly.
			for(int i = 0; i < 7; i++)
			{
				this.comboDay.Add(new NSString(i.ToString()));
			}
			this.comboDay.SelectItem (0);

			// The week range follows the application type, for example 14 to 27 for Fetal, so a
			// week's index is its value minus the minimum.
			for(int j = MeasuresInputViewController.getWeekMinimum(); j <= MeasuresInputViewController.getWeekMaximum(); j++)
			{
				this.comboWeek.Add(new NSString(j.ToString()));
			}
			this.comboWeek.SelectItem (0);


			NSNumberFormatter numberFormatter = new NSNumberFormatter ();
			numberFormatter.AllowsFloats = false;
			numberFormatter.AlwaysShowsDecimalSeparator = false;
			numberFormatter.NumberStyle = NSNumberFormatterStyle.Decimal;


			// These fields report edits through ControlTextDidChange below.
			this.mTxtFemurLength.WeakDelegate = this;
			this.mTxtHeadCircumference.WeakDelegate = this;
			this.mTxtBiparietalDiameter.WeakDelegate = this;
			this.mTxtAbdominalCircumference.WeakDelegate = this;
			this.mTxtOccipitofrontalCircumference.WeakDelegate = this;
			this.txtLength.WeakDelegate = this;
			this.txtWeight.WeakDelegate = this;

			// When the app-wide language notification fires, the labels re-read their
			// translations.
			Foundation.NSNotificationCenter.DefaultCenter.AddObserver((Foundation.NSString)"com.b-i.oxford.Nortatro-osx.languageChanged", this.AppLanguageChanged);

			this.UpdateLabels();
		}

		[Export("controlTextDidChange:")]
		public void ControlTextDidChange(NSNotification notification)
		{
			// The sender is whichever of the seven delegated fields was edited.
			NSTextField filteredField = notification.Object as NSTextField;
			string filteredString = filteredField.StringValue;

			// Text that double.TryParse rejects, such as "12a", is replaced with "0.0" before the
			// row is written back.
			bool valid = double.TryParse (filteredString, out _);

			if (!valid) {
				filteredField.StringValue = "0.0";
			}

			this.notifyDataChanged();
		}

		private void AppLanguageChanged(NSNotification obj)
		{
			this.UpdateLabels ();
		}

		/// <summary>
		/// Runs on awake, on setDataRow and on language change. It sets translated labels first and
		/// then, only if a row is set, copies its values into the fields; a value without HasValue
		/// clears its field.
		/// </summary>
		private void UpdateLabels()
		{
			this.labelDay.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_DAYS");
			this.labelWeek.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_WEEKS");

			// Preterm hides femur and abdominal fields, and Fetal leaves length and weight
			// unlabelled; the type decides which controls apply.
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				this.labelHeadCircumference.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_FHC");
				this.labelFemurLength.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_FL");
				this.labelBiparietalDiameter.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_BPD");
				this.labelAbdominalCircumference.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_AC");
				this.labelOccipitofrontalCircumference.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_OFD");
			}else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				this.labelHeadCircumference.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_HC");
				this.labelWeight.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_WEIGHT");
				this.labelLength.StringValue = LanguageHelper.GetTranslation ("MANUAL_ENTRY_LENGTH");

				this.labelFemurLength.Hidden = true;
				this.txtFemurLength.Hidden = true;

				this.labelAbdominalCircumference.Hidden = true;
				this.txtAbdominalCircumference.Hidden = true;
			}
				
			if (this.dataRow == null) {
				return;
			}
				

			if (this.dataRow.HeadCircumference.HasValue) {
				this.txtHeadCircumference.DoubleValue = this.dataRow.HeadCircumference.Value;
			} else {
				this.txtHeadCircumference.StringValue = string.Empty;
			}

			// The day value is used as the combo index, which works because the items are 0 to 6
			// in order.
			this.comboDay.SelectItem (this.dataRow.GestationalDay);

			// Week 27 in Preterm mode maps to index 0 because 27 is the minimum there.
			this.comboWeek.SelectItem (this.dataRow.GestationalWeek - MeasuresInputViewController.getWeekMinimum());

			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				if (this.dataRow.AbdominalCircumference.HasValue) {
					this.txtAbdominalCircumference.DoubleValue = this.dataRow.AbdominalCircumference.Value;
				} else {
					this.txtAbdominalCircumference.StringValue = string.Empty;
				}

				if (this.dataRow.BiparietalDiameter.HasValue) {
					this.txtBiparietalDiameter.DoubleValue = this.dataRow.BiparietalDiameter.Value;
				} else {
					this.txtBiparietalDiameter.StringValue = string.Empty;
				}

				if (this.dataRow.FemurLength.HasValue) {
					this.txtFemurLength.DoubleValue = this.dataRow.FemurLength.Value;
				} else {
					this.txtFemurLength.StringValue = string.Empty;
				}

				if (this.dataRow.OccipitofrontalDiameter.HasValue) {
					this.txtOccipitofrontalCircumference.DoubleValue = this.dataRow.OccipitofrontalDiameter.Value;
				} else {
					this.txtOccipitofrontalCircumference.StringValue = string.Empty;
				}
			}else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				if (this.dataRow.Length.HasValue) {
					this.txtLength.DoubleValue = this.dataRow.Length.Value;
				} else {
					this.txtLength.StringValue = string.Empty;
				}

				if (this.dataRow.Weight.HasValue) {
					this.txtWeight.DoubleValue = this.dataRow.Weight.Value;
				} else {
					this.txtWeight.StringValue = string.Empty;
				}
			}
		}

		/// <summary>
		/// Copies every control into the row whatever the mode, including fields hidden in Preterm.
		/// For example, week 20 and day 3 give a GestationalAge of 20 * 7 + 3 = 143. The same
		/// DataRow instance is then stored back at the cell's index.
		/// </summary>
		private void notifyDataChanged()
		{
			int index = (int)this.mCellTableViewIndex;

			this.dataRow.HeadCircumference = this.txtHeadCircumference.DoubleValue;

			int day = 0;
			// If the selected value does not parse, TryParse leaves day at 0; the same holds for
			// week below.
			int.TryParse (this.comboDay.SelectedValue.ToString (), out day);
			this.dataRow.GestationalDay = day;

			int week = 0;
			int.TryParse (this.comboWeek.SelectedValue.ToString (), out week);
			this.dataRow.GestationalWeek = week;

			this.dataRow.GestationalAge = this.dataRow.GestationalWeek * 7 + this.dataRow.GestationalDay;

			this.dataRow.AbdominalCircumference = txtAbdominalCircumference.DoubleValue;
			this.dataRow.BiparietalDiameter = this.txtBiparietalDiameter.DoubleValue;
			this.dataRow.FemurLength = this.txtFemurLength.DoubleValue;
			this.dataRow.OccipitofrontalDiameter = this.txtOccipitofrontalCircumference.DoubleValue;

			this.dataRow.Length = txtLength.DoubleValue;
			this.dataRow.Weight = this.txtWeight.DoubleValue;


			this.mMeasuresInputViewController.DataChangedForRow (index, this.dataRow);
		}
		#endregion

		#region Actions

		/// <summary>
		/// The controller drops the row and reloads the table, which gives the remaining cells new
		/// indices.
		/// </summary>
		[Export("removeButtonPressed:")]
		private void action_removeButtonPressed (NSObject sender)
		{
			this.mMeasuresInputViewController.removeMeasurmentAtIndex ((int)this.mCellTableViewIndex);
		}

		/// <summary>
		/// Combo changes arrive through these actions, not through ControlTextDidChange.
		/// </summary>
		[Export("daysComboBoxValueChanged:")]
		private void action_daysComboBoxValueChanged (NSObject sender)
		{
			this.notifyDataChanged ();
		}
		[Export("weeksComboBoxValueChanged:")]
		private void action_weeksComboBoxValueChanged (NSObject sender)
		{
			this.notifyDataChanged ();
		}

		#endregion
	}
}
