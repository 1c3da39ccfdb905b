/*
 * Drives the main window, which has a left pane for choosing input (file upload or manual entry)
 * and a right pane for results, about and help. Each pane's container holds at most one subview,
 * which DisplayLeftSubview and DisplayRightSubview swap. Input reaches the controller through
 * UploadFileAtPath, CompareToStandards or Export; each builds a repository provider and a service
 * provider and ends in a results table, a graph view or an exported report. A language chosen from
 * the toolbar menu is stored in user defaults, relabels this window and is broadcast by
 * notification so the upload pane relabels too. Most actions clear the toolbar selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using AppKit;
using CoreGraphics;
using CsvHelper;
using Foundation;

using Alterix.Common.PCL;
using Alterix.Common.PCL.Extensions;
using Alterix.Common.PCL.Models;
using Alterix.Common.PCL.Readers;
using Alterix.Common.PCL.Services;
using Alterix.Reporting;

namespace Dravelio
{
	[Register ("MainWindowController")]
	public class MainWindowController : NSWindowController
	{
		/// <summary>
		/// Built in Initialize; supplies the languages listed in languageMenu.
		/// </summary>
		ILanguageService languageService;
		/// <summary>
		/// Popup menu shown by the language toolbar button, with one item per language added in
		/// Initialize.
		/// </summary>
		NSMenu languageMenu;

		#region Constructors

		public MainWindowController (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public MainWindowController (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

		/// <summary>
		/// Loads the window from the nib named MainWindow.
		/// </summary>
		public MainWindowController () : base ("MainWindow")
		{
			Initialize ();
		}

		/// <summary>
		/// Sets the window title from the bundle's short version string and the application type,
		/// then fills the language menu. Reading Window here loads the window from its nib if it is
		/// not loaded yet. When the type is neither Fetal nor Preterm, the size-at-birth title is
		/// kept.
		/// </summary>
		void Initialize()
		{
			var shortVersionString = NSBundle.MainBundle.ObjectForInfoDictionary ("CFBundleShortVersionString").ToString ();
			var windowTitle = "International Standards for Size at Birth (v" + shortVersionString + ")";
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				windowTitle = "International Standards for Fetal Growth (v" + shortVersionString + ")";
			} else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				windowTitle = "International Postnatal Growth Standards for Preterm Infants (v" + shortVersionString + ")";
			}
			Window.Title = windowTitle;

			this.languageService = new LanguageService ();
			this.languageMenu = new NSMenu ("Language");

			foreach(LanguageModel language in this.languageService.GetLanguageList())
			{
				// Each foreach iteration has its own language variable, so each item's handler
				// reports the language it was created for.
				var menuItem = new NSMenuItem (language.Name, (d, e) => {
					LanguageMenuDidChooseLanguage(null, language);
				});

				// The position is Id-1, so an Id of 1 lands first. An insertion index cannot
				// exceed the number of items inserted so far, so this relies on the list yielding
				// ids 1, 2, 3 and so on, in order.
				languageMenu.InsertItem (menuItem, language.Id-1);
			}
		}

		#endregion


		//strongly typed window accessor
		public new MainWindow Window {
			// Hides the base Window with a MainWindow-typed view of the same object.
			get {
				return (MainWindow)base.Window;
			}
		}

		/// <summary>
		/// After the nib loads, shows the upload pane on the left and the about page on the right,
		/// clears the toolbar selection and applies translated labels to the connected outlets.
		/// </summary>
		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

			this.DisplayLeftSubview (new UploadDataLeftSubviewController ());
			this.DisplayRightSubview (new AboutSubviewController ());

			// Clearing the selection leaves no toolbar item highlighted while the default about
			// page is shown.
			this.Window.Toolbar.SelectedItemIdentifier = null;

			this.UpdateLabels ();
		}

		#region Helper methods

		/// <summary>
		/// The About and Help handlers replace the right pane but, unlike the other actions, do not
		/// clear the toolbar selection.
		/// </summary>
		[Export("aboutToolbarButtonPressed:")]
		private void AboutToolbarButtonPressed (NSObject sender)
		{
			this.DisplayRightSubview (new AboutSubviewController ());
		}

		[Export("languageToolbarButtonPressed:")]
		private void LanguageToolbarButtonPressed (NSObject sender)
		{
			// The pointer position is in window coordinates, so the menu opens under the pointer
			// relative to the content view.
			var mouseLocation = this.Window.MouseLocationOutsideOfEventStream;
			this.languageMenu.PopUpMenu (null, mouseLocation, this.Window.ContentView);
		}

		[Export("helpToolbarButtonPressed:")]
		private void HelpToolbarButtonPressed (NSObject sender)
		{
			this.DisplayRightSubview (new HelpSubviewController ());
		}

		/// <summary>
		/// Stores the chosen language as the only entry of the AppleLanguages user default and
		/// writes it out. It then relabels this window and posts the language-changed notification
		/// that UploadDataLeftSubviewController observes to relabel itself.
		/// </summary>
		private void LanguageMenuDidChooseLanguage(Object sender, LanguageModel language)
		{
			Console.WriteLine (language.Code);
			NSUserDefaults.StandardUserDefaults.SetValueForKey (NSArray.FromStrings (language.Code), new NSString("AppleLanguages"));
			NSUserDefaults.StandardUserDefaults.Synchronize ();

			this.UpdateLabels ();

			NSNotificationCenter.DefaultCenter.PostNotificationName("com.b-i.oxford.Nortatro-osx.languageChanged", null);

			this.Window.Toolbar.SelectedItemIdentifier = null;
		}

		/// <summary>
		/// Labels the three toolbar items by position, so items 0, 1 and 2 must stay About,
		/// Language and Help in the nib. It then sets the top-left prompt by application type and
		/// sets the two radio button titles.
		/// </summary>
		private void UpdateLabels()
		{
			this.Window.Toolbar.Items [0].Label = LanguageHelper.GetTranslation ("MENU_ABOUT");
			this.Window.Toolbar.Items [1].Label = LanguageHelper.GetTranslation ("MENU_LANGUAGE");
			this.Window.Toolbar.Items [2].Label = LanguageHelper.GetTranslation ("MENU_HELP");
				
			// The Fetal and Preterm prompts are built from two translated parts joined by a fixed
			// "st "; any other type gets a prompt from a single key.
			if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal) {
				this.topLeftLabel.StringValue = LanguageHelper.GetTranslation ("HOME_ABOUT_COMPARE_FETAL_WINDOW_PART1") + "st " + LanguageHelper.GetTranslation ("HOME_ABOUT_COMPARE_FETAL_WINDOW_PART2");
			} else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm) {
				this.topLeftLabel.StringValue = LanguageHelper.GetTranslation ("HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART1") + "st " + LanguageHelper.GetTranslation ("HOME_ABOUT_COMPARE_PRETERM_WINDOW_PART2");
			} else { //SGA
				this.topLeftLabel.StringValue = StringExtensions.GetTranslation ("HOME_ABOUT_COMPARE");
			}
				
			this.uploadDataRadioButton.Title = LanguageHelper.GetTranslation ("HOME_UPLOAD");
			this.enterDataRadioButton.Title = LanguageHelper.GetTranslation ("MANUAL_ENTRY");
		}

		/// <summary>
		/// The two radio buttons are separate controls, so each handler switches the other off by
		/// hand to keep them exclusive. It then swaps the left pane and returns the right pane to
		/// the about page.
		/// </summary>
		[Export("uploadDataRadioButtonValueChanged:")]
		private void UploadDataRadioButtonValueChanged (NSObject sender)
		{
			this.Window.Toolbar.SelectedItemIdentifier = null;

			this.enterDataRadioButton.State = NSCellStateValue.Off;
			this.DisplayLeftSubview (new UploadDataLeftSubviewController ());
			this.DisplayAboutPage ();
		}

		[Export("enterDataRadioButtonValueChanged:")]
		private void EnterDataRadioButtonValueChanged (NSObject sender)
		{
			this.Window.Toolbar.SelectedItemIdentifier = null;

			this.uploadDataRadioButton.State = NSCellStateValue.Off;
			// Manual entry uses MeasuresInputViewController for the left pane.
			this.DisplayLeftSubview (new MeasuresInputViewController());
			this.DisplayAboutPage ();
		}

		/// <summary>
		/// Stamps every row with the chosen gender's name, then opens a graph view with fresh
		/// repository and service providers. The rows in the caller's list are changed in place.
		/// </summary>
		public void CompareToStandards(Gender gender, List<DataRow> data)
		{
			this.Window.Toolbar.SelectedItemIdentifier = null;

			// We can't trust Gender with Size, as we need to know the user's actual intention
			data.ForEach (item => item.Sex = gender.ToString ());

			IRepositoryProvider repositoryProvider = new RepositoryProvider ();
			Alterix.Common.PCL.Services.IServiceProvider serviceProvider = new ServiceProvider (repositoryProvider);

			this.DisplayRightSubview (new GraphViewController(gender, data, repositoryProvider, serviceProvider));
		}

		/// <summary>
		/// Stamps the rows the same way and computes one BatchResultRow per row, using a compute
		/// service picked by that row's gestational week. It then passes the results, the weight,
		/// length and head circumference graph types and the repository to RawExport.
		/// </summary>
		public void Export(Gender gender, List<DataRow> data)
		{
			this.Window.Toolbar.SelectedItemIdentifier = null;

			// We can't trust Gender with Size, as we need to know the user's actual intention
			data.ForEach (item => item.Sex = gender.ToString ());

			IRepositoryProvider repositoryProvider = new RepositoryProvider ();
			Alterix.Common.PCL.Services.IServiceProvider serviceProvider = new ServiceProvider (repositoryProvider);

			ReportingService reportingService = new ReportingService (LanguageHelper.Bundle, ApplicationType.Preterm);

			List<BatchResultRow> batchResultRows = data.Select (item => serviceProvider.GetComputeService(item.GestationalWeek, ApplicationType.Preterm).Compute(item)).ToList ();
			List<GraphType> graphTypes = new List<GraphType> {GraphType.Weight, GraphType.Length, GraphType.HeadCircumference};

			// GetRepository returns a pair; only its second element is used.
			IRepository repository = repositoryProvider.GetRepository (ApplicationType.Preterm).Item2;

			reportingService.RawExport (gender, batchResultRows, graphTypes, repository);
		}

		/// <summary>
		/// Reads the file at filePath, computes one result per row and shows the results in a table
		/// on the right. In every case dragAndDropView is then told the path and whether the file
		/// was invalid. An empty file, or any exception from opening, importing or building the
		/// table, marks the file invalid.
		/// </summary>
		public void UploadFileAtPath(DragAndDropView dragAndDropView, string filePath)
		{
			bool isInvalid = false;

			try
			{
				// The stream is opened for reading and closed when the block ends; an open failure,
				// an import failure or any other exception in this block marks the file invalid.
				using var fileStream = new FileStream (filePath, FileMode.Open, FileAccess.Read);

				// A zero-length file is reported invalid without being imported.
				if (fileStream.Length > 0) {
					DataImportExportService dataImportExportService = new DataImportExportService ();
					List<DataRow> dataRows = dataImportExportService.ImportFromStream (fileStream);

					IRepositoryProvider repositoryProvider = new RepositoryProvider ();
					Alterix.Common.PCL.Services.IServiceProvider serviceProvider = new ServiceProvider (repositoryProvider);

					List<BatchResultRow> resultDataRows = new List<BatchResultRow> ();
					// Every branch below adds exactly one entry, so resultDataRows stays aligned
					// with dataRows by index. For example, three rows where the second is invalid
					// give [result, empty, result].
					foreach (DataRow dataRow in dataRows) {

						if (dataRow.IsValid) {

							// Outside fetal mode a row with Gender.NotSet cannot be computed, so
							// it gets an empty result.
							if (AppDelegate.APPLICATION_TYPE != ApplicationType.Fetal && dataRow.Gender == Gender.NotSet) {
								resultDataRows.Add (new BatchResultRow());
								continue;
							}


							try {
								// The compute service is chosen per row from its gestational week
								// and the app-wide application type.
								var resultDataRow = serviceProvider.GetComputeService(dataRow.GestationalWeek, AppDelegate.APPLICATION_TYPE).Compute (dataRow);
								resultDataRows.Add (resultDataRow);
							} catch (Exception) {
								// This is to catch value not in range
								resultDataRows.Add (new BatchResultRow());
							}

						} else {
							resultDataRows.Add (new BatchResultRow());
						}
					}

					isInvalid = false; 
				

					// Display the table on the right
					this.Window.Toolbar.SelectedItemIdentifier = null;
					// The table receives the import service as well as the results.
					this.DisplayRightSubview (new EntriesTableViewController(dataImportExportService, resultDataRows));
				} else {
					isInvalid = true;
				}
					
			} catch {
				isInvalid = true;
			}

			// Runs on success and on failure alike, so the drop view reflects the last attempt.
			dragAndDropView.DisplayFileInfo(filePath, isInvalid);
		}

		/// <summary>
		/// Called from the upload pane's trash handler as well as from the radio button handlers.
		/// </summary>
		public void DisplayAboutPage()
		{
			this.Window.Toolbar.SelectedItemIdentifier = null;
			this.DisplayRightSubview (new AboutSubviewController ());
		}
			
		#endregion

		#region Left subview logic

		[Outlet]
		NSButton enterDataRadioButton { get; set; }

		/// <summary>
		/// Current subview of leftContainerView, or null before the first swap; DisplayLeftSubview
		/// keeps this field in step with the container.
		/// </summary>
		NSView LeftSubview = null;

		[Outlet]
		NSView leftContainerView { get; set; }

		[Outlet]
		NSView rightContainerView { get; set; }

		/// <summary>
		/// Same role for rightContainerView, maintained by DisplayRightSubview.
		/// </summary>
		NSView RightSubview = null;

		[Outlet]
		NSTextField topLeftLabel { get; set; }

		[Outlet]
		NSButton uploadDataRadioButton { get; set; }

		/// <summary>
		/// Removes the current left subview, if there is one, then adds the new controller's view
		/// sized to the container's bounds, so the container holds one subview at a time. Reading
		/// View loads the controller's nib.
		/// </summary>
		void DisplayLeftSubview(NSViewController controller)
		{
			if (this.LeftSubview != null) {
				this.LeftSubview.RemoveFromSuperview ();
				this.LeftSubview = null;
			}

			this.LeftSubview = controller.View;
			this.LeftSubview.Frame = this.leftContainerView.Bounds;
			this.leftContainerView.AddSubview (this.LeftSubview);
		}

		/// <summary>
		/// Mirror of DisplayLeftSubview for the right container.
		/// </summary>
		void DisplayRightSubview(NSViewController controller)
		{
			if (this.RightSubview != null) {
				this.RightSubview.RemoveFromSuperview ();
				this.RightSubview = null;
			}

			this.RightSubview = controller.View;
			this.RightSubview.Frame = this.rightContainerView.Bounds;
			this.rightContainerView.AddSubview (this.RightSubview);
		}

		/// <summary>
		/// Disposes each connected outlet and nulls it, so a repeated call skips what is already
		/// released.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (enterDataRadioButton != null) {
				enterDataRadioButton.Dispose ();
				enterDataRadioButton = null;
			}

			if (leftContainerView != null) {
				leftContainerView.Dispose ();
				leftContainerView = null;
			}

			if (rightContainerView != null) {
				rightContainerView.Dispose ();
				rightContainerView = null;
			}

			if (topLeftLabel != null) {
				topLeftLabel.Dispose ();
				topLeftLabel = null;
			}

			if (uploadDataRadioButton != null) {
				uploadDataRadioButton.Dispose ();
				uploadDataRadioButton = null;
			}
		}

		#endregion
	}
}
