/*
 * Shows a batch of measurement results in a cell-based NSTableView, summarises them in two labels
 * and exports them to CSV. The controller is both delegate and data source. AwakeFromNib picks one
 * of two column layouts by AppDelegate.APPLICATION_TYPE, installs CustomTableHeaderCell drawers,
 * fills the labels through UpdateLabel and subscribes to a language-change notification that
 * refreshes labels and rows. GetObjectValue formats each BatchResultRow field for its column
 * identifier, and WillDisplayCell styles cells from error flags counted over the whole batch. The
 * row list comes only through the two-argument constructor and is read by the data source, the
 * labels and the export; the other constructors leave it null, which gives an empty table and no
 * export.
 */
using System;
using AppKit;
using CoreGraphics;
using Foundation;
using Alterix.Common.PCL;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Models.Mappers;
using Alterix.Common.PCL.Services;
using CsvHelper;
using CsvHelper.Configuration;
using CsvConfiguration = CsvHelper.Configuration.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace Dravelio
{
	/// <summary>
	/// Controller for the batch results table. One column set is configured for the Preterm
	/// application type and another for Fetal; identifiers not matched here fall through to a null
	/// cell value.
	/// </summary>
	[Register("EntriesTableViewController")]
	public class EntriesTableViewController : NSViewController
	{
		/// <summary>
		/// Preterm column identifiers. The same object is passed to FindTableColumn, compared in
		/// GetObjectValue and kept by CustomTableHeaderCell, so each must match a column identifier
		/// in the EntriesTableView nib.
		/// </summary>
		internal static NSString ID = new NSString("Id");
		internal static NSString CHILD_SEX = new NSString("Child_Sex");
		internal static NSString CHILD_AGE = new NSString("Child_Age");
		internal static NSString LENGTH_CM = new NSString("Length_Cm");
		internal static NSString LENGTH_Z = new NSString("Length_Z");
		internal static NSString LENGTH_CENTILE = new NSString("Length_Centile");
		internal static NSString WEIGHT_KG = new NSString("Weight_Kg");
		internal static NSString WEIGHT_Z = new NSString("Weight_Z");
		internal static NSString WEIGHT_CENTILE = new NSString("Weight_Centile");
		internal static NSString HEAD_CM = new NSString("Head_Cm");
		internal static NSString HEAD_Z = new NSString("Head_Z");
		internal static NSString HEAD_CENTILE = new NSString("Head_Centile");
		/// <summary>
		/// The Fetal columns use these identifiers. The _mm ones are also drawn as the header's
		/// top-line text, so renaming one changes what the user sees.
		/// </summary>
		internal static NSString HEADER_ID_HEAD_MM = new NSString("Head_mm");
		/// <summary>
		/// The z-score and centile identifiers are matched in groups of five when headers are
		/// drawn, so every Fetal z column shows the same translated lower-line label, and likewise
		/// every centile column.
		/// </summary>
		internal static NSString HEADER_ID_HEAD_ZSCORE = new NSString("Head_z");
		internal static NSString HEADER_ID_HEAD_CENTILE = new NSString("Head_centile");
		internal static NSString HEADER_ID_BIPARIETAL_MM = new NSString("Biparietal_mm");
		internal static NSString HEADER_ID_BIPARIETAL_ZSCORE = new NSString("Biparietal_z");
		internal static NSString HEADER_ID_BIPARIETAL_CENTILE = new NSString("Biparietal_centile");
		internal static NSString HEADER_ID_OCCIPITOFRONTAL_MM = new NSString("Occipitofrontal_mm");
		internal static NSString HEADER_ID_OCCIPITOFRONTAL_ZSCORE = new NSString("Occipitofrontal_z");
		internal static NSString HEADER_ID_OCCIPITOFRONTAL_CENTILE = new NSString("Occipitofrontal_centile");
		internal static NSString HEADER_ID_ABDOMINAL_MM = new NSString("Abdominal_mm");
		internal static NSString HEADER_ID_ABDOMINAL_ZSCORE = new NSString("Abdominal_z");
		internal static NSString HEADER_ID_ABDOMINAL_CENTILE = new NSString("Abdominal_centile");
		internal static NSString HEADER_ID_FEMUR_MM = new NSString("Femur_mm");
		internal static NSString HEADER_ID_FEMUR_ZSCORE = new NSString("Femur_z");
		internal static NSString HEADER_ID_FEMUR_CENTILE = new NSString("Femur_centile");

		private DataImportExportService _dataImportExportService = null;
		/// <summary>
		/// Holds the list passed to the data constructor; only that constructor sets it, so a
		/// controller built any other way keeps it null and shows an empty table.
		/// </summary>
		private List<BatchResultRow> _batchResultRows = null;
		/// <summary>
		/// Shared by the cell styling in WillDisplayCell and the attributed strings in UpdateLabel,
		/// so changing one changes both.
		/// </summary>
		NSFont textFont = NSFont.SystemFontOfSize(NSFont.SystemFontSize);
		NSFont boldTextFont = NSFont.BoldSystemFontOfSize(NSFont.SystemFontSize);
		NSColor textColor = NSColor.Black;
		/// <summary>
		/// The nfloat casts make each division floating-point; with plain ints 155 / 255 would be
		/// 0. Each component is an sRGB value from 0 to 1.
		/// </summary>
		NSColor errorTextColor = NSColor.FromSrgb(((nfloat)155 / (nfloat)255), ((nfloat)0 / (nfloat)255), ((nfloat)8 / (nfloat)255), 1);
		/// <summary>
		/// Alpha is 26 / 255, about 0.10, so the tint is faint; it only shows when WillDisplayCell
		/// turns on DrawsBackground.
		/// </summary>
		NSColor errorCellBackgroundColor = NSColor.FromSrgb(((nfloat)255 / (nfloat)255), ((nfloat)0 / (nfloat)255), ((nfloat)0 / (nfloat)255), ((nfloat)26 / (nfloat)255));

		[Outlet]
		NSTextField label2 { get; set; }

		[Outlet]
		NSTextField labelEntry { get; set; }

		[Outlet]
		NSTextField labelSummary { get; set; }

		[Outlet]
		NSTableView tableView { get; set; }

		public EntriesTableViewController(DataImportExportService dataImportExportService, List<BatchResultRow> batchResultRows) : base("EntriesTableView", NSBundle.MainBundle)
		{
			// Runs before the two fields below are assigned, so Initialize cannot read the service
			// or the rows.
			Initialize();
			_dataImportExportService = dataImportExportService;
			// Only this constructor sets the row list; all other construction paths leave it null.
			_batchResultRows = batchResultRows;
		}

		// Called when created from unmanaged code
		public EntriesTableViewController(IntPtr handle) : base(handle)
		{
			Initialize();
		}

		// Called when created directly from a XIB file
		[Export("initWithCoder:")]
		public EntriesTableViewController(NSCoder coder) : base(coder)
		{
			Initialize();
		}

		// Call to load from the XIB/NIB file
		public EntriesTableViewController() : base("EntriesTableView", NSBundle.MainBundle)
		{
			Initialize();
		}

		// Shared initialization code
		void Initialize()
		{

		}

		// Strongly typed view accessor
		new public EntriesTableView View
		{
			get
			{
				// The hard cast throws InvalidCastException if the nib's view is not an
				// EntriesTableView.
				return (EntriesTableView)base.View;
			}
		}

		/// <summary>
		/// Action from the nib's export button. The save panel restricts the type to csv and
		/// suggests export.csv; RunModal blocks until the user picks a file or cancels.
		/// </summary>
		[Export("exportButtonPressed:")]
		void ExportButtonPressed(NSObject sender)
		{
			var savePanel = new NSSavePanel();
			savePanel.AllowedFileTypes = new string[] { "csv" };

			savePanel.NameFieldStringValue = "export.csv";


			var result = savePanel.RunModal();

			// Cancel returns 0 and nothing is written.
			if (result == (int)NSPanelButtonType.Ok)
			{
				// Url.Path turns the chosen file URL into a file-system path for StreamWriter;
				// ExportFile overwrites an existing file at that path.
				var filePath = savePanel.Url.Path;
				ExportFile(filePath);
			}
		}

		/// <summary>
		/// Configures the table once the nib's outlets are connected; tableView and the labels are
		/// not available before this point.
		/// </summary>
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			// Raises the header to 40 points. CustomTableHeaderCell splits that height into two
			// 20-point bands and draws text at y 2 and y 21, one line per band.
			tableView.HeaderView.Frame = new CGRect(tableView.HeaderView.Frame.Location.X, tableView.HeaderView.Frame.Location.Y, tableView.HeaderView.Frame.Size.Width, 40);
			// The weak delegate and data source make the runtime call this controller's
			// Export-attributed methods, such as GetObjectValue and WillDisplayCell, by selector.
			tableView.WeakDelegate = this;
			tableView.WeakDataSource = this;
			// Only the columns of the active application type get custom header cells and widths;
			// any other column in the nib keeps its nib header and width. An application type that
			// is neither Preterm nor Fetal configures none.
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm)
			{
				// Widths are in points: 30 for Id, 50 for the sex and age columns, 45 for each
				// measurement column.
				tableView.FindTableColumn(ID).HeaderCell = new CustomTableHeaderCell(ID);
				tableView.FindTableColumn(ID).Width = 30;
				tableView.FindTableColumn(CHILD_SEX).HeaderCell = new CustomTableHeaderCell(CHILD_SEX);
				tableView.FindTableColumn(CHILD_SEX).Width = 50;
				tableView.FindTableColumn(CHILD_AGE).HeaderCell = new CustomTableHeaderCell(CHILD_AGE);
				tableView.FindTableColumn(CHILD_AGE).Width = 50;
				tableView.FindTableColumn(LENGTH_CM).HeaderCell = new CustomTableHeaderCell(LENGTH_CM);
				tableView.FindTableColumn(LENGTH_CM).Width = 45;
				tableView.FindTableColumn(LENGTH_Z).HeaderCell = new CustomTableHeaderCell(LENGTH_Z);
				tableView.FindTableColumn(LENGTH_Z).Width = 45;
				tableView.FindTableColumn(LENGTH_CENTILE).HeaderCell = new CustomTableHeaderCell(LENGTH_CENTILE);
				tableView.FindTableColumn(LENGTH_CENTILE).Width = 45;
				tableView.FindTableColumn(WEIGHT_KG).HeaderCell = new CustomTableHeaderCell(WEIGHT_KG);
				tableView.FindTableColumn(WEIGHT_KG).Width = 45;
				tableView.FindTableColumn(WEIGHT_Z).HeaderCell = new CustomTableHeaderCell(WEIGHT_Z);
				tableView.FindTableColumn(WEIGHT_Z).Width = 45;
				tableView.FindTableColumn(WEIGHT_CENTILE).HeaderCell = new CustomTableHeaderCell(WEIGHT_CENTILE);
				tableView.FindTableColumn(WEIGHT_CENTILE).Width = 45;
				tableView.FindTableColumn(HEAD_CM).HeaderCell = new CustomTableHeaderCell(HEAD_CM);
				tableView.FindTableColumn(HEAD_CM).Width = 45;
				tableView.FindTableColumn(HEAD_Z).HeaderCell = new CustomTableHeaderCell(HEAD_Z);
				tableView.FindTableColumn(HEAD_Z).Width = 45;
				tableView.FindTableColumn(HEAD_CENTILE).HeaderCell = new CustomTableHeaderCell(HEAD_CENTILE);
				tableView.FindTableColumn(HEAD_CENTILE).Width = 45;
			}
			else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal)
			{
				// The Fetal layout reuses ID and CHILD_AGE but has no sex column.
				tableView.FindTableColumn(ID).HeaderCell = new CustomTableHeaderCell(ID);
				tableView.FindTableColumn(ID).Width = 30;
				tableView.FindTableColumn(CHILD_AGE).HeaderCell = new CustomTableHeaderCell(CHILD_AGE);
				tableView.FindTableColumn(CHILD_AGE).Width = 50;
				tableView.FindTableColumn(HEADER_ID_HEAD_MM).HeaderCell = new CustomTableHeaderCell(HEADER_ID_HEAD_MM);
				tableView.FindTableColumn(HEADER_ID_HEAD_MM).Width = 45;
				tableView.FindTableColumn(HEADER_ID_HEAD_ZSCORE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_HEAD_ZSCORE);
				tableView.FindTableColumn(HEADER_ID_HEAD_ZSCORE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_HEAD_CENTILE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_HEAD_CENTILE);
				tableView.FindTableColumn(HEADER_ID_HEAD_CENTILE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_BIPARIETAL_MM).HeaderCell = new CustomTableHeaderCell(HEADER_ID_BIPARIETAL_MM);
				tableView.FindTableColumn(HEADER_ID_BIPARIETAL_MM).Width = 45;
				tableView.FindTableColumn(HEADER_ID_BIPARIETAL_ZSCORE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_BIPARIETAL_ZSCORE);
				tableView.FindTableColumn(HEADER_ID_BIPARIETAL_ZSCORE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_BIPARIETAL_CENTILE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_BIPARIETAL_CENTILE);
				tableView.FindTableColumn(HEADER_ID_BIPARIETAL_CENTILE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_OCCIPITOFRONTAL_MM).HeaderCell = new CustomTableHeaderCell(HEADER_ID_OCCIPITOFRONTAL_MM);
				tableView.FindTableColumn(HEADER_ID_OCCIPITOFRONTAL_MM).Width = 45;
				tableView.FindTableColumn(HEADER_ID_OCCIPITOFRONTAL_ZSCORE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_OCCIPITOFRONTAL_ZSCORE);
				tableView.FindTableColumn(HEADER_ID_OCCIPITOFRONTAL_ZSCORE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_OCCIPITOFRONTAL_CENTILE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_OCCIPITOFRONTAL_CENTILE);
				tableView.FindTableColumn(HEADER_ID_OCCIPITOFRONTAL_CENTILE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_ABDOMINAL_MM).HeaderCell = new CustomTableHeaderCell(HEADER_ID_ABDOMINAL_MM);
				tableView.FindTableColumn(HEADER_ID_ABDOMINAL_MM).Width = 45;
				tableView.FindTableColumn(HEADER_ID_ABDOMINAL_ZSCORE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_ABDOMINAL_ZSCORE);
				tableView.FindTableColumn(HEADER_ID_ABDOMINAL_ZSCORE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_ABDOMINAL_CENTILE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_ABDOMINAL_CENTILE);
				tableView.FindTableColumn(HEADER_ID_ABDOMINAL_CENTILE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_FEMUR_MM).HeaderCell = new CustomTableHeaderCell(HEADER_ID_FEMUR_MM);
				tableView.FindTableColumn(HEADER_ID_FEMUR_MM).Width = 45;
				tableView.FindTableColumn(HEADER_ID_FEMUR_ZSCORE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_FEMUR_ZSCORE);
				tableView.FindTableColumn(HEADER_ID_FEMUR_ZSCORE).Width = 45;
				tableView.FindTableColumn(HEADER_ID_FEMUR_CENTILE).HeaderCell = new CustomTableHeaderCell(HEADER_ID_FEMUR_CENTILE);
				tableView.FindTableColumn(HEADER_ID_FEMUR_CENTILE).Width = 45;
			}

			// Fills both labels from the rows already stored by the constructor.
			UpdateLabel();

			// Each language change re-runs UpdateLabel and reloads rows; the header cells look up
			// their translations each time they draw.
			NSNotificationCenter.DefaultCenter.AddObserver((NSString)"com.b-i.oxford.Nortatro-osx.languageChanged", AppLanguageChanged);
		}

		/// <summary>
		/// Callback for the language-change notification; it recomputes the labels and asks the
		/// table to fetch every cell value again.
		/// </summary>
		void AppLanguageChanged(NSNotification obj)
		{
			UpdateLabel();
			tableView.ReloadData();
		}

		/// <summary>
		/// Returning false blocks every selection change, so rows can never be selected.
		/// </summary>
		[Export("selectionShouldChangeInTableView:")]
		public virtual bool SelectionShouldChange(NSTableView tableView)
		{
			return false;
		}

		/// <summary>
		/// Answers the column-divider double-click with a fixed 50 points, whatever the content
		/// width.
		/// </summary>
		[Export("tableView:sizeToFitWidthOfColumn:")]
		public virtual nfloat GetSizeToFitColumnWidth(NSTableView tableView, nint column)
		{
			return 50;
		}

		/// <summary>
		/// Styles each cell just before it is drawn. The error test does not look at the row being
		/// drawn: it counts error flags over the whole batch, so when any row has any flag every
		/// cell gets the tinted background, and N/A cells also get bold error-coloured text.
		/// </summary>
		[Export("tableView:willDisplayCell:forTableColumn:row:")]
		public virtual void WillDisplayCell(NSTableView tableView, NSObject cell, NSTableColumn tableColumn, nint row)
		{
			var cellItem = cell as NSTextFieldCell;
			// Set on every call but only painted when DrawsBackground is turned on below.
			cellItem.BackgroundColor = errorCellBackgroundColor;

			bool hasErrors = false;
			int overallErrors = 0;
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal)
			{
				// Fetal counts five flags per row, so a batch of 4 rows can give up to 20.
				overallErrors = this._batchResultRows.Count(r => r.HasOccipitofrontalDiameterError) + this._batchResultRows.Count(r => r.HasAbdominalCircumferenceError) + this._batchResultRows.Count(r => r.HasFemurLengthError) + this._batchResultRows.Count(r => r.HasHeadCircumferenceError) + this._batchResultRows.Count(r => r.HasBiparietalDiameterError);
			}

			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm)
			{
				// With Preterm, only weight, length and head circumference errors count, at up to 3
				// per row.
				overallErrors = this._batchResultRows.Count(r => r.HasWeightError) + this._batchResultRows.Count(r => r.HasLengthError) + this._batchResultRows.Count(r => r.HasHeadCircumferenceError);
			}

			// Any application type other than Fetal or Preterm leaves overallErrors at 0, so cells
			// are drawn plain.
			hasErrors = overallErrors > 0;

			if (hasErrors == true)
			{
				cellItem.DrawsBackground = true;
				// Matches exactly the text GetObjectValue builds for a missing value: two spaces,
				// then N/A from ToString. Any other spacing would not match.
				if (cellItem.StringValue == "  N/A")
				{
					cellItem.TextColor = errorTextColor;
					cellItem.Font = boldTextFont;
				}
				else
				{
					// Colour and font are reset because a column's cell is reused from row to row,
					// so bold error styling set for one N/A value would otherwise carry over.
					cellItem.TextColor = textColor;
					cellItem.Font = textFont;
				}
			}
			else
			{
				cellItem.DrawsBackground = false;
				cellItem.TextColor = textColor;
				cellItem.Font = textFont;
			}
		}

		/// <summary>
		/// Data-source callback that returns the display value for one cell. The column identifier
		/// selects a BatchResultRow field. Every value gets two leading spaces. Numbers go through
		/// ToString, with N2 for measurements and centiles and N4 for z-scores. An identifier that
		/// no branch matches gives null, an empty cell.
		/// </summary>
		[Export("tableView:objectValueForTableColumn:row:")]
		public virtual NSObject GetObjectValue(NSTableView tableView, NSTableColumn tableColumn, nint row)
		{
			// The row index maps directly to the list position; no sorting or filtering sits
			// between them.
			int index = (int)row;
			if (tableColumn.Identifier == ID)
			{
				// Id, Sex and Age are concatenated as they are, so a null value gives just the two
				// spaces rather than N/A.
				return new NSString("  " + _batchResultRows[index].Id);
			}
			else if (tableColumn.Identifier == CHILD_SEX)
			{
				return new NSString("  " + _batchResultRows[index].Sex);
			}
			else if (tableColumn.Identifier == CHILD_AGE)
			{
				return new NSString("  " + _batchResultRows[index].Age);
			}
			else if (tableColumn.Identifier == LENGTH_CM)
			{
				// N2 rounds to two decimals with current-culture separators: 1234.5 shows as
				// 1,234.50 under an English locale, while the CSV export uses the invariant
				// culture.
				return new NSString("  " + ToString(_batchResultRows[index].Length, "N2"));
			}
			else if (tableColumn.Identifier == LENGTH_Z)
			{
				// N4 gives four decimals, so a z of -1.23456 shows as -1.2346.
				return new NSString("  " + ToString(_batchResultRows[index].LengthZScore, "N4"));
			}
			else if (tableColumn.Identifier == LENGTH_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].LengthCentile, "N2"));
			}
			else if (tableColumn.Identifier == WEIGHT_KG)
			{
				return new NSString("  " + ToString(_batchResultRows[index].Weight, "N2"));
			}
			else if (tableColumn.Identifier == WEIGHT_Z)
			{
				return new NSString("  " + ToString(_batchResultRows[index].WeightZScore, "N4"));
			}
			else if (tableColumn.Identifier == WEIGHT_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].WeightCentile, "N2"));
			}
			else if (tableColumn.Identifier == HEAD_CM)
			{
				return new NSString("  " + ToString(_batchResultRows[index].HeadCircumference, "N2"));
			}
			else if (tableColumn.Identifier == HEAD_Z)
			{
				return new NSString("  " + ToString(_batchResultRows[index].HeadCircumferenceZScore, "N4"));
			}
			else if (tableColumn.Identifier == HEAD_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].HeadCircumferenceCentile, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_HEAD_MM)
			{
				// The Fetal head columns read the same HeadCircumference fields as the Preterm
				// head columns.
				return new NSString("  " + ToString(_batchResultRows[index].HeadCircumference, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_HEAD_ZSCORE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].HeadCircumferenceZScore, "N4"));
			}
			else if (tableColumn.Identifier == HEADER_ID_HEAD_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].HeadCircumferenceCentile, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_OCCIPITOFRONTAL_MM)
			{
				return new NSString("  " + ToString(_batchResultRows[index].OccipitofrontalDiameter, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_OCCIPITOFRONTAL_ZSCORE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].OccipitofrontalDiameterZScore, "N4"));
			}
			else if (tableColumn.Identifier == HEADER_ID_OCCIPITOFRONTAL_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].OccipitofrontalDiameterCentile, "N2"));
			}

			else if (tableColumn.Identifier == HEADER_ID_BIPARIETAL_MM)
			{
				return new NSString("  " + ToString(_batchResultRows[index].BiparietalDiameter, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_BIPARIETAL_ZSCORE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].BiparietalDiameterZScore, "N4"));
			}
			else if (tableColumn.Identifier == HEADER_ID_BIPARIETAL_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].BiparietalDiameterCentile, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_ABDOMINAL_MM)
			{
				return new NSString("  " + ToString(_batchResultRows[index].AbdominalCircumference, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_ABDOMINAL_ZSCORE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].AbdominalCircumferenceZScore, "N4"));
			}
			else if (tableColumn.Identifier == HEADER_ID_ABDOMINAL_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].AbdominalCircumferenceCentile, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_FEMUR_MM)
			{
				return new NSString("  " + ToString(_batchResultRows[index].FemurLength, "N2"));
			}
			else if (tableColumn.Identifier == HEADER_ID_FEMUR_ZSCORE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].FemurLengthZScore, "N4"));
			}
			else if (tableColumn.Identifier == HEADER_ID_FEMUR_CENTILE)
			{
				return new NSString("  " + ToString(_batchResultRows[index].FemurLengthCentile, "N2"));
			}

			return null;
		}

		/// <summary>
		/// Serialises the rows into an in-memory string using the mappings registered on the
		/// configuration. The CsvWriter's using block closes before the builder is read, and
		/// disposing the writer flushes its output into the StringWriter, so every record is in the
		/// builder when it is read.
		/// </summary>
		private string ExportToCsv(IEnumerable<BatchResultRow> data, CsvConfiguration _csvConfiguration)
		{
			var result = new System.Text.StringBuilder();
			using (var stringWriter = new System.IO.StringWriter(result))
			{
				using (var csv = new CsvWriter(stringWriter, _csvConfiguration))
				{
					csv.WriteRecords(data);
				}
			}

			return result.ToString();
		}

		/// <summary>
		/// Builds the CSV for the current application type and writes it to filePath. With a null
		/// row list nothing is written and no file is created.
		/// </summary>
		private void ExportFile(string filePath)
		{
			if (_batchResultRows != null)
			{
				// The comma delimiter and invariant culture keep numbers in one fixed form, such
				// as 52.5, whatever the user's locale.
				var _csvConfiguration = new CsvConfiguration()
				{
					PrepareHeaderForMatch = header => header.ToLowerInvariant(),
					Delimiter = ",",
					CultureInfo = System.Globalization.CultureInfo.InvariantCulture
				};

				// DataRowMapper is registered first, then one batch-row mapper chosen by
				// application type; any type other than Fetal, Preterm included, gets
				// BatchResultRowMapper.
				_csvConfiguration.RegisterClassMap<DataRowMapper>();
				if(AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal)
				{
					_csvConfiguration.RegisterClassMap<FetalBatchResultRowMapper>();
				}
				else
				{
					_csvConfiguration.RegisterClassMap<BatchResultRowMapper>();
				}

				// The full CSV text is built in memory before the file is opened.
				var resultToString = this.ExportToCsv(this._batchResultRows, _csvConfiguration);

				// Passing false for append replaces any existing file. ASCII encoding turns each
				// non-ASCII character into a question mark.
				using (System.IO.StreamWriter file = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.ASCII))
				{
					file.Write(resultToString);
				}
			}
		}

		/// <summary>
		/// Recomputes both labels from the row list. It counts error flags, sorts each z-score
		/// field of each row into four |z| bands, then composes attributed strings for labelEntry
		/// and labelSummary. The counts are per measurement, not per row: 10 Preterm rows hold 30
		/// z-scores, so the four bands sum to at most 30. When the list is null it does nothing,
		/// and the labels keep their nib text.
		/// </summary>
		private void UpdateLabel()
		{
			if (_batchResultRows != null)
			{
				int total_z1 = 0;
				int total_z2 = 0;
				int total_z3 = 0;
				int total_z4 = 0;

				int totalCount = this._batchResultRows.Count();
				int overallErrors = 0;
				// The bands count |z|: a z of -3.5 is above 3, like 3.5. A missing z is in no band.
				Func<double?, double?> Abs = z => z < 0 ? -z : z;

				// For Fetal, each row contributes five z-scores, so 4 rows give up to 20 band
				// entries.
				if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal)
				{
					overallErrors = this._batchResultRows.Count(r => r.HasHeadCircumferenceError) + this._batchResultRows.Count(r => r.HasBiparietalDiameterError) + this._batchResultRows.Count(r => r.HasOccipitofrontalDiameterError) + this._batchResultRows.Count(r => r.HasAbdominalCircumferenceError) + this._batchResultRows.Count(r => r.HasFemurLengthError);

					total_z1 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) <= 1.0)
						+ this._batchResultRows.Count(r => Abs(r.BiparietalDiameterZScore) <= 1.0)
						+ this._batchResultRows.Count(r => Abs(r.OccipitofrontalDiameterZScore) <= 1.0)
						+ this._batchResultRows.Count(r => Abs(r.AbdominalCircumferenceZScore) <= 1.0)
						+ this._batchResultRows.Count(r => Abs(r.FemurLengthZScore) <= 1.0);

					// Each band includes its upper edge: a z of exactly 2.0 counts in this band,
					// and 2.01 counts in the next.
					total_z2 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) > 1.0 && Abs(r.HeadCircumferenceZScore) <= 2.0)
						+ this._batchResultRows.Count(r => Abs(r.BiparietalDiameterZScore) > 1.0 && Abs(r.BiparietalDiameterZScore) <= 2.0)
						+ this._batchResultRows.Count(r => Abs(r.OccipitofrontalDiameterZScore) > 1.0 && Abs(r.OccipitofrontalDiameterZScore) <= 2.0)
						+ this._batchResultRows.Count(r => Abs(r.AbdominalCircumferenceZScore) > 1.0 && Abs(r.AbdominalCircumferenceZScore) <= 2.0)
						+ this._batchResultRows.Count(r => Abs(r.FemurLengthZScore) > 1.0 && Abs(r.FemurLengthZScore) <= 2.0);

					total_z3 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) > 2.0 && Abs(r.HeadCircumferenceZScore) <= 3.0)
						+ this._batchResultRows.Count(r => Abs(r.BiparietalDiameterZScore) > 2.0 && Abs(r.BiparietalDiameterZScore) <= 3.0)
						+ this._batchResultRows.Count(r => Abs(r.OccipitofrontalDiameterZScore) > 2.0 && Abs(r.OccipitofrontalDiameterZScore) <= 3.0)
						+ this._batchResultRows.Count(r => Abs(r.AbdominalCircumferenceZScore) > 2.0 && Abs(r.AbdominalCircumferenceZScore) <= 3.0)
						+ this._batchResultRows.Count(r => Abs(r.FemurLengthZScore) > 2.0 && Abs(r.FemurLengthZScore) <= 3.0);

					total_z4 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) > 3.0)
						+ this._batchResultRows.Count(r => Abs(r.BiparietalDiameterZScore) > 3.0)
						+ this._batchResultRows.Count(r => Abs(r.OccipitofrontalDiameterZScore) > 3.0)
						+ this._batchResultRows.Count(r => Abs(r.AbdominalCircumferenceZScore) > 3.0)
						+ this._batchResultRows.Count(r => Abs(r.FemurLengthZScore) > 3.0);

				}

				if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm)
				{
					overallErrors = this._batchResultRows.Count(r => r.HasWeightError) + this._batchResultRows.Count(r => r.HasLengthError) + this._batchResultRows.Count(r => r.HasHeadCircumferenceError);

					// The bands do not overlap. A z of 1.5 counts only in z2, so with a single row
					// of z-scores 0.5, 1.5 and 3.5, the summary reads 1, 1, 0, 1.
					total_z1 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) <= 1.0) + this._batchResultRows.Count(r => Abs(r.WeightZScore) <= 1.0) + this._batchResultRows.Count(r => Abs(r.LengthZScore) <= 1.0);

					total_z2 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) > 1.0 && Abs(r.HeadCircumferenceZScore) <= 2.0)
						+ this._batchResultRows.Count(r => Abs(r.WeightZScore) > 1.0 && Abs(r.WeightZScore) <= 2.0)
						+ this._batchResultRows.Count(r => Abs(r.LengthZScore) > 1.0 && Abs(r.LengthZScore) <= 2.0);

					total_z3 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) > 2.0 && Abs(r.HeadCircumferenceZScore) <= 3.0)
						+ this._batchResultRows.Count(r => Abs(r.WeightZScore) > 2.0 && Abs(r.WeightZScore) <= 3.0)
						+ this._batchResultRows.Count(r => Abs(r.LengthZScore) > 2.0 && Abs(r.LengthZScore) <= 3.0);

					total_z4 = this._batchResultRows.Count(r => Abs(r.HeadCircumferenceZScore) > 3.0)
						+ this._batchResultRows.Count(r => Abs(r.WeightZScore) > 3.0)
						+ this._batchResultRows.Count(r => Abs(r.LengthZScore) > 3.0);
				}

				// With 12 rows and 3 error flags the label reads 12 entries, 3 error(s); with no
				// flags the comma and error part are left out.
				var entry_title = string.Format("{0} entries", totalCount);
				var entry_title_att = new NSAttributedString(entry_title, foregroundColor: textColor, font: boldTextFont);

				var mutableEntryTitle = new NSMutableAttributedString(entry_title_att);
				if (overallErrors > 0)
				{
					mutableEntryTitle.Append(new NSAttributedString(",", foregroundColor: textColor, font: boldTextFont));
					var errors = string.Format(" {0} error(s)", overallErrors);
					var errors_att = new NSAttributedString(errors, foregroundColor: errorTextColor, font: boldTextFont);
					mutableEntryTitle.Append(errors_att);
				}

				labelEntry.AttributedStringValue = mutableEntryTitle;

				// The bullets below use a 30-point font, and the text runs are raised by a 5-point
				// baseline offset so they line up beside the larger bullets.
				var summary_tile = "|z-score| summary: ";
				var summary_att = new NSAttributedString(summary_tile, foregroundColor: textColor, font: textFont, baselineOffset: 5);
				var mutableSummaryTitle = new NSMutableAttributedString(summary_att);

				// One bullet per band, each in its own colour, followed by the band's count in
				// bold and then its bound.
				mutableSummaryTitle.Append(new NSAttributedString("•", foregroundColor: NSColor.FromSrgb(((nfloat)0 / (nfloat)255), ((nfloat)102 / (nfloat)255), ((nfloat)25 / (nfloat)255), 1), font: NSFont.BoldSystemFontOfSize(30)));
				mutableSummaryTitle.Append(new NSAttributedString(string.Format(" {0} ", total_z1), foregroundColor: NSColor.Black, font: boldTextFont, baselineOffset: 5));
				mutableSummaryTitle.Append(new NSAttributedString("<= 1 ", foregroundColor: textColor, font: textFont, baselineOffset: 5));
				mutableSummaryTitle.Append(new NSAttributedString("•", foregroundColor: NSColor.FromSrgb(((nfloat)255 / (nfloat)255), ((nfloat)160 / (nfloat)255), ((nfloat)56 / (nfloat)255), 1), font: NSFont.BoldSystemFontOfSize(30)));
				mutableSummaryTitle.Append(new NSAttributedString(string.Format(" {0} ", total_z2), foregroundColor: NSColor.Black, font: boldTextFont, baselineOffset: 5));
				mutableSummaryTitle.Append(new NSAttributedString("<= 2 ", foregroundColor: textColor, font: textFont, baselineOffset: 5));
				mutableSummaryTitle.Append(new NSAttributedString("•", foregroundColor: NSColor.FromSrgb(((nfloat)153 / (nfloat)255), ((nfloat)0 / (nfloat)255), ((nfloat)5 / (nfloat)255), 1), font: NSFont.BoldSystemFontOfSize(30)));
				mutableSummaryTitle.Append(new NSAttributedString(string.Format(" {0} ", total_z3), foregroundColor: NSColor.Black, font: boldTextFont, baselineOffset: 5));
				mutableSummaryTitle.Append(new NSAttributedString("<= 3 ", foregroundColor: textColor, font: textFont, baselineOffset: 5));
				mutableSummaryTitle.Append(new NSAttributedString("•", foregroundColor: NSColor.Black, font: NSFont.BoldSystemFontOfSize(30)));
				mutableSummaryTitle.Append(new NSAttributedString(string.Format(" {0} ", total_z4), foregroundColor: NSColor.Black, font: boldTextFont, baselineOffset: 5));
				// The fourth band has no upper bound, hence > 3 instead of <=.
				mutableSummaryTitle.Append(new NSAttributedString("> 3", foregroundColor: textColor, font: textFont, baselineOffset: 5));

				labelSummary.AttributedStringValue = mutableSummaryTitle;
			}
		}

		/// <summary>
		/// Formats an optional number: null gives N/A; otherwise the value is written in the given
		/// numeric format under the current culture.
		/// </summary>
		private string ToString(double? d, string format)
		{
			if (d.HasValue)
			{
				return d.Value.ToString(format);
			}
			else
			{
				return "N/A";
			}
		}

		/// <summary>
		/// A null list reports zero rows, so the table stays empty and no cell callbacks reach the
		/// list.
		/// </summary>
		[Export("numberOfRowsInTableView:")]
		public virtual nint GetRowCount(NSTableView tableView)
		{
			if (_batchResultRows != null)
			{
				return _batchResultRows.Count;
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Disposes each native outlet and clears its reference; the null checks let it run more
		/// than once without touching a released outlet.
		/// </summary>
		void ReleaseDesignerOutlets()
		{
			if (label2 != null)
			{
				label2.Dispose();
				label2 = null;
			}

			if (labelEntry != null)
			{
				labelEntry.Dispose();
				labelEntry = null;
			}

			if (labelSummary != null)
			{
				labelSummary.Dispose();
				labelSummary = null;
			}

			if (tableView != null)
			{
				tableView.Dispose();
				tableView = null;
			}
		}

		/// <summary>
		/// Header cell that draws its column's two-line header itself. The identifier passed at
		/// construction picks the text; the upper band gets white text and the lower band gets
		/// black text.
		/// </summary>
		private class CustomTableHeaderCell : NSTableHeaderCell
		{
			NSString _identifier = null;
			/// <summary>
			/// Runtime constructor: no identifier is stored, so such a cell draws only the two
			/// bands.
			/// </summary>
			public CustomTableHeaderCell(IntPtr handle) : base(handle)
			{

			}

			public CustomTableHeaderCell(NSString identifier)
			{
				this._identifier = identifier;
			}

			/// <summary>
			/// The base drawing is not called, so the nib's column title never appears; all header
			/// text comes from the branches below. Text is drawn at absolute y 2 and 21, not as
			/// offsets from cellFrame.Y, which fits the 40-point header set in AwakeFromNib.
			/// </summary>
			public override void DrawWithFrame(CGRect cellFrame, NSView inView)
			{
				// Fills the first half of the frame in grey, the band that holds the white upper
				// text.
				var overlayTopLayer = NSBezierPath.FromRect(new CGRect(cellFrame.Location.X, cellFrame.Y, cellFrame.Width, cellFrame.Height / 2));
				NSColor.FromSrgb(((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), 1).Set();
				overlayTopLayer.Fill();

				// The second half gets a lighter fill behind the black lower text.
				var overlayBottomLayer = NSBezierPath.FromRect(new CGRect(cellFrame.Location.X, cellFrame.Y + cellFrame.Height / 2, cellFrame.Width, cellFrame.Height / 2));
				NSColor.FromSrgb(((nfloat)245 / (nfloat)255), ((nfloat)245 / (nfloat)255), ((nfloat)245 / (nfloat)255), 1).Set();
				overlayBottomLayer.Fill();


				// Each branch compares against the shared identifier fields, so a header cell
				// built with any other NSString matches nothing and keeps just the bands.
				if (_identifier == ID)
				{
					new NSAttributedString("Id", new NSStringAttributes { ForegroundColor = NSColor.White, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 2));
					new NSAttributedString("Id", new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));

					NSColor.FromSrgb(((nfloat)25 / (nfloat)255), ((nfloat)153 / (nfloat)255), ((nfloat)102 / (nfloat)255), 1).Set();
					// A 4-point bar straddles the column's right edge across the lower band, 2
					// points on each side, to mark a group boundary. Id uses green, and the Preterm
					// centile columns below use grey.
					NSBezierPath.FromRect(new CGRect(cellFrame.GetMaxX() - 2, cellFrame.Y + cellFrame.Height / 2, 4, cellFrame.Height / 2)).Fill();
				}
				else if (_identifier == CHILD_SEX)
				{
					// Child and Sex go through LanguageHelper, so these two lines follow the app
					// language, while Age (d), Length, Weight and the units stay as written.
					new NSAttributedString(LanguageHelper.GetTranslation("Child"), new NSStringAttributes { ForegroundColor = NSColor.White, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 2));
					new NSAttributedString(LanguageHelper.GetTranslation("Sex"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == CHILD_AGE)
				{
					// Age shows only a lower line; its upper band stays empty.
					new NSAttributedString("Age (d)", new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == LENGTH_CM)
				{
					new NSAttributedString("Length", new NSStringAttributes { ForegroundColor = NSColor.White, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 2));
					new NSAttributedString("cm", new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == LENGTH_Z)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_Z_SCORE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == LENGTH_CENTILE)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_CENTILE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
					NSColor.FromSrgb(((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), 1).Set();
					// The same boundary bar as for Id, in grey, closes the Length group; the
					// Weight and Head centile columns repeat it.
					NSBezierPath.FromRect(new CGRect(cellFrame.GetMaxX() - 2, cellFrame.Y + cellFrame.Height / 2, 4, cellFrame.Height / 2)).Fill();
				}
				else if (_identifier == WEIGHT_KG)
				{
					new NSAttributedString("Weight", new NSStringAttributes { ForegroundColor = NSColor.White, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 2));
					new NSAttributedString("kg", new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == WEIGHT_Z)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_Z_SCORE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == WEIGHT_CENTILE)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_CENTILE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
					NSColor.FromSrgb(((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), 1).Set();
					NSBezierPath.FromRect(new CGRect(cellFrame.GetMaxX() - 2, cellFrame.Y + cellFrame.Height / 2, 4, cellFrame.Height / 2)).Fill();
				}
				else if (_identifier == HEAD_CM)
				{
					new NSAttributedString("Head Circumference", new NSStringAttributes { ForegroundColor = NSColor.White, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 2));
					new NSAttributedString("cm", new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == HEAD_Z)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_Z_SCORE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == HEAD_CENTILE)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_CENTILE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
					NSColor.FromSrgb(((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), 1).Set();
					NSBezierPath.FromRect(new CGRect(cellFrame.GetMaxX() - 2, cellFrame.Y + cellFrame.Height / 2, 4, cellFrame.Height / 2)).Fill();
				}

				else if (_identifier == HEADER_ID_HEAD_MM || _identifier == HEADER_ID_FEMUR_MM || _identifier == HEADER_ID_ABDOMINAL_MM || _identifier == HEADER_ID_BIPARIETAL_MM || _identifier == HEADER_ID_OCCIPITOFRONTAL_MM)
				{
					// Draws the identifier string itself as the upper line, for example Femur_mm,
					// above mm on the lower line.
					new NSAttributedString(_identifier, new NSStringAttributes { ForegroundColor = NSColor.White, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 2));
					new NSAttributedString("mm", new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == HEADER_ID_HEAD_ZSCORE || _identifier == HEADER_ID_FEMUR_ZSCORE || _identifier == HEADER_ID_ABDOMINAL_ZSCORE || _identifier == HEADER_ID_BIPARIETAL_ZSCORE || _identifier == HEADER_ID_OCCIPITOFRONTAL_ZSCORE)
				{
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_Z_SCORE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
				else if (_identifier == HEADER_ID_HEAD_CENTILE || _identifier == HEADER_ID_FEMUR_CENTILE || _identifier == HEADER_ID_ABDOMINAL_CENTILE || _identifier == HEADER_ID_BIPARIETAL_CENTILE || _identifier == HEADER_ID_OCCIPITOFRONTAL_CENTILE)
				{
					// The Fetal centile columns draw no boundary bar, unlike the Preterm ones.
					new NSAttributedString(LanguageHelper.GetTranslation("MANUAL_ENTRY_CENTILE"), new NSStringAttributes { ForegroundColor = NSColor.Black, Font = NSFont.BoldSystemFontOfSize(12) }).DrawAtPoint(new CGPoint(cellFrame.X + 10, 21));
				}
			}
		}

		/// <summary>
		/// View that paints two filled halves in its own coordinates: grey over the band from half
		/// height to full height, and red over the band from 0 to half height.
		/// </summary>
		private class CornerView : NSView
		{
			public CornerView()
			{

			}

			public override void DrawRect(CGRect rect)
			{
				// base.DrawRect runs first, so the two fills paint over anything it draws.
				base.DrawRect(rect);

				var overlayBottomLayer = NSBezierPath.FromRect(new CGRect(0, Bounds.Height / 2, Bounds.Width, Bounds.Height / 2));
				NSColor.FromSrgb(((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), ((nfloat)153 / (nfloat)255), 1).Set();
				overlayBottomLayer.Fill();

				var overlayTopLayer = NSBezierPath.FromRect(new CGRect(0, 0, Bounds.Width, Bounds.Height / 2));
				NSColor.FromSrgb(((nfloat)245 / (nfloat)255), ((nfloat)0 / (nfloat)255), ((nfloat)0 / (nfloat)255), 1).Set();
				overlayTopLayer.Fill();
			}
		}
	}
}
