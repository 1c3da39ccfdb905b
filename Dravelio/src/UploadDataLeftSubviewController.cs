/*
 * Runs the upload pane. A file path, from the browse panel or any other caller of
 * HandleFileAtPath, is shown, checked by its extension and handed to
 * MainWindowController.UploadFileAtPath, which reports the outcome to the drop view. The labels
 * follow the app language through the notification posted when the language changes. The trash
 * action clears the path and brings back the about page.
 */
using System;
using Foundation;
using AppKit;

using Alterix.Common.PCL;

namespace Dravelio
{
	[Register ("UploadDataLeftSubviewController")]
	public class UploadDataLeftSubviewController : NSViewController
	{
		public UploadDataLeftSubviewController (IntPtr handle) : base (handle)
		{
			Initialize ();
		}

		[Export ("initWithCoder:")]
		public UploadDataLeftSubviewController (NSCoder coder) : base (coder)
		{
			Initialize ();
		}

		/// <summary>
		/// Loads the view from the UploadDataLeftSubview nib in the main bundle.
		/// </summary>
		public UploadDataLeftSubviewController () : base ("UploadDataLeftSubview", NSBundle.MainBundle)
		{
			Initialize ();
		}

		void Initialize()
		{
		}

		//strongly typed view accessor
		public new UploadDataLeftSubview View {
			get {
				return (UploadDataLeftSubview)base.View;
			}
		}

		[Outlet]
		NSButton browseButton { get; set; }

		[Outlet]
		DragAndDropView dragAndDropView { get; set; }

		[Outlet]
		NSTextField filePathTextField { get; set; }

		[Outlet]
		NSTextField infoLabel { get; set; }

		/// <summary>
		/// Opens a modal panel for a single csv or txt file and passes the chosen path on;
		/// cancelling does nothing.
		/// </summary>
		[Export("browseButtonPressed:")]
		void BrowseButtonPressed(NSObject sender)
		{
			var openPanel = new NSOpenPanel ();
			openPanel.CanChooseDirectories = false;
			openPanel.CanChooseFiles = true;
			openPanel.AllowsMultipleSelection = false;
			openPanel.AllowedFileTypes = new [] { "csv", "txt" };

			if (openPanel.RunModal () == (int)NSPanelButtonType.Ok) {
				var fileName = openPanel.Url.Path;
				this.HandleFileAtPath(new NSString(fileName));
			}
		}

		/// <summary>
		/// Gives the drop view a reference back to this controller, applies the labels and
		/// subscribes to the language-changed notification that MainWindowController posts.
		/// </summary>
		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

			this.dragAndDropView.uploadDataLeftSubviewController = this;

			this.UpdateLabels ();
		
			NSNotificationCenter.DefaultCenter.AddObserver((NSString)"com.b-i.oxford.Nortatro-osx.languageChanged", this.AppLanguageChanged);
		}

		private void AppLanguageChanged(NSNotification obj)
		{
			this.UpdateLabels ();
		}

		void UpdateLabels()
		{
			this.infoLabel.StringValue = LanguageHelper.GetTranslation ("UPLOAD_COMPARE_IMPORT");
			this.browseButton.Title = LanguageHelper.GetTranslation ("MANUAL_ENTRY_BROWSE");
			this.filePathTextField.PlaceholderString = LanguageHelper.GetTranslation ("HOME_PATH");
		}

		/// <summary>
		/// Shows the path, then accepts only the extensions csv, CSV, txt or TXT. A mixed case such
		/// as "Csv", or any other extension, marks the file invalid on the drop view without
		/// reading it. Accepted paths go to the controller of the application's first window.
		/// </summary>
		public void HandleFileAtPath(NSString filePath)
		{
			var window = NSApplication.SharedApplication.Windows [0] as MainWindow;
			var windowController = (MainWindowController)window.WindowController;

			this.filePathTextField.StringValue = filePath;

			string fileType = filePath.PathExtension;

			if (fileType != "csv" && fileType != "CSV" && fileType != "txt" && fileType != "TXT") {
				dragAndDropView.DisplayFileInfo(filePath, true);
			} else if (windowController != null && !String.IsNullOrEmpty(filePath)) {
				// Trigger the calculation and compare screen
				windowController.UploadFileAtPath (dragAndDropView, filePath);
			} else {
				// Invalid file was chosen, display red invalid sign
				dragAndDropView.DisplayFileInfo (filePath, true);
			}
		}

		/// <summary>
		/// Clears the path field and switches the right pane back to the about page.
		/// </summary>
		public void TrashButtonPressed ()
		{
			// Empty the file browser
			this.filePathTextField.StringValue = "";

			// Display about page
			var window = NSApplication.SharedApplication.Windows [0] as MainWindow;
			var windowController = (MainWindowController)window.WindowController;

			if (windowController != null) {
				windowController.DisplayAboutPage ();
			}
		}

		/// <summary>
		/// Disposes each connected outlet and nulls it, so a repeated call skips what is already
		/// released.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (infoLabel != null) {
				infoLabel.Dispose ();
				infoLabel = null;
			}

			if (browseButton != null) {
				browseButton.Dispose ();
				browseButton = null;
			}

			if (dragAndDropView != null) {
				dragAndDropView.Dispose ();
				dragAndDropView = null;
			}

			if (filePathTextField != null) {
				filePathTextField.Dispose ();
				filePathTextField = null;
			}
		}
	}
}
