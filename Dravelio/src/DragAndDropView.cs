/*
 * A drop target for one file: it hands the dropped path to uploadDataLeftSubviewController and
 * switches between three looks, driven by hasFile and hasError. Empty shows the arrow, the prompt
 * and a dashed gray border. Loaded shows the file icon, path, size/date and trash button, with a
 * solid border and a white fill. Error shows the error title, detail and icon with a dashed red
 * border. Subviews exist only after AwakeFromNib, so the public DisplayFileInfo must not be called
 * before it.
 */
using System;
using System.Drawing;

using Foundation;
using AppKit;
using CoreGraphics;
using ObjCRuntime;

namespace Dravelio
{
	[Register ("DragAndDropView")]
	public class DragAndDropView : NSView
	{
        /// <summary>
        /// hasFile picks a solid or dashed border and whether DrawRect fills white; hasError picks
        /// the red border and which subviews DisplayFileInfo(bool) shows.
        /// </summary>
        private bool hasFile = false;
        private bool hasError = false;

        /// <summary>
        /// All subview fields stay null until SetupUIElements runs from AwakeFromNib; any method
        /// touching them earlier throws NullReferenceException.
        /// </summary>
        private NSTextField infoLabel = null;
        private NSImageView arrowImageView = null;

        private NSImageView fileImageView = null;
        private NSTextField filePathLabel = null;
        private NSTextField fileInfoLabel = null;
        private NSButton trashButton = null;

        private NSTextField errorInfoLabel = null;
        private NSTextField errorInfoDetailLabel = null;
        private NSImageView errorImageView = null;

		/// <summary>
		/// Must be assigned before a drop or a trash click, since both dereference it without a
		/// null check.
		/// </summary>
		public UploadDataLeftSubviewController uploadDataLeftSubviewController = null;

        #region Constructors
        // Called when created from unmanaged code
        public DragAndDropView(IntPtr handle) : base(handle)
		{
			Initialize();
		}

		// Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public DragAndDropView(NSCoder coder) : base(coder)
		{
			Initialize();
		}

		void Initialize()
		{
            WantsLayer = true;
		}
        #endregion
        public override void DrawRect (CGRect rect)
        {
            base.DrawRect (rect);

            float borderSpace = 8;

            // Insets the border by 8 on every side: bounds of 300x200 give a rect at (8,8) sized
            // 284x184, and the same 8 is the corner radius.
            CGRect borderRect = new CGRect (borderSpace, borderSpace, Bounds.Width - 2 * borderSpace, Bounds.Height - 2 * borderSpace);
            var path = NSBezierPath.FromRoundedRect (borderRect, borderSpace, borderSpace);
            path.LineWidth = 2;

            if (!this.hasFile) {
                // One entry with count 1 gives 10-point dashes alternating with 10-point gaps.
                nfloat[] dashes = { 10 };
                path.SetLineDash (dashes, 1);
            }

            if (this.hasError) {
                NSColor.FromSrgb (0.61f, 0f, 0.03f, 1f).Set ();
            } else {
                NSColor.LightGray.Set ();
            }
            path.Stroke ();
           
            //draw white backgroud
            if (this.hasFile) {
                NSColor.White.Set ();
                // Filling after stroking paints over the inner half of the 2-point border.
                path.Fill ();
            }
        }

		#region module methods

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

            // Without this registration, file drags from outside never reach DraggingEntered or
            // PerformDragOperation.
            RegisterForDraggedTypes (new string[] {NSPasteboard.NSFilenamesType});

            // Must run before UpdateLabels, which writes infoLabel and would hit null otherwise.
            SetupUIElements ();
            UpdateLabels ();

            //subscribe for language change notification 
            NSNotificationCenter.DefaultCenter.AddObserver ((NSString)"com.b-i.oxford.Nortatro-osx.languageChanged", AppLanguageChanged);
    	}

        private void AppLanguageChanged(NSNotification obj){
            // Re-reads the translation so the prompt follows a language switch without rebuilding
            // the view.
            UpdateLabels ();
        }

        private void UpdateLabels(){
            this.infoLabel.StringValue = LanguageHelper.GetTranslation ("HOME_DRAG_DROP");
        }

		public override NSDragOperation DraggingEntered (NSDraggingInfo sender)
		{
            // Accepts every drag on entry; the file count is only checked at drop time.
            return NSDragOperation.Copy;
		}

        public override bool PerformDragOperation (NSDraggingInfo sender)
        {
            //load all files from pasteboard
            NSArray filenames = sender.DraggingPasteboard.GetPropertyListForType (NSPasteboard.NSFilenamesType) as NSArray;

           // Load only one file
            if (filenames.Count != 1) {
                // Returning false for zero or several files makes the drop fail, and the
                // controller is never called.
                return false;
            }
            //get file path
            NSString nsFilePath = ObjCRuntime.Runtime.GetNSObject (filenames.ValueAt(0)) as NSString;

            // The controller decides what happens next; this method changes none of the view's
            // state.
            uploadDataLeftSubviewController.HandleFileAtPath (nsFilePath);

            return true;
        }

        private void SetupUIElements(){
            //set up arrow 
            arrowImageView = new NSImageView (new CGRect (Bounds.Width / 2 - 25, 50, 50, 50));
            arrowImageView.Image = new NSImage ("arrow.png");
            // Keeps the image view from taking drops itself, so they reach this view.
            arrowImageView.UnregisterDraggedTypes ();
            AddSubview (arrowImageView);

            //setup file image
            fileImageView = new NSImageView (new CGRect (15, Bounds.Height / 2 - 17, 34, 34));
            fileImageView.Image = new NSImage ("csv.png");
            fileImageView.UnregisterDraggedTypes ();
            AddSubview (fileImageView);

            //setup main label
            infoLabel = new NSTextField (new CGRect (0, 20, Bounds.Width, 25));
            infoLabel.Editable = false;
            infoLabel.Selectable = false;
            infoLabel.Bordered = false;
            infoLabel.Alignment = NSTextAlignment.Center;
            infoLabel.StringValue = LanguageHelper.GetTranslation ("HOME_DRAG_DROP");
            infoLabel.DrawsBackground = false;
            infoLabel.TextColor = NSColor.LightGray;
            infoLabel.Font = NSFont.FromFontName ("HelveticaNeue-Italic", NSFont.SystemFontSize);
            AddSubview (infoLabel);

            //setup file path
            this.filePathLabel = new NSTextField (new CGRect (50, Bounds.Height / 2 - 5, Bounds.Width - 85, 20));
            this.filePathLabel.Editable = false;
            this.filePathLabel.Selectable = false;
            this.filePathLabel.Bordered = false;
            this.filePathLabel.DrawsBackground = false;
            this.filePathLabel.TextColor = NSColor.FromSrgb (0.13f, 0.15f, 0.6f, 1f);
            // Character wrapping lets long paths without spaces break at any character.
            this.filePathLabel.Cell.LineBreakMode = NSLineBreakMode.CharWrapping;
            AddSubview (this.filePathLabel);

            //setup file info
            this.fileInfoLabel = new NSTextField (new CGRect (50, Bounds.Height / 2 - 22, Bounds.Width - 85, 20));
            this.fileInfoLabel.Editable = false;
            this.fileInfoLabel.Selectable = false;
            this.fileInfoLabel.Bordered = false;
            this.fileInfoLabel.DrawsBackground = false;
            this.fileInfoLabel.Font = NSFont.SystemFontOfSize (NSFont.SystemFontSize - 2);
            AddSubview (this.fileInfoLabel);

            //setup trush button
            float trushsize = 20;
            // x is Bounds.Width - 40, so the button's right edge sits 20 points from the view's
            // edge; frames here are computed once from the current Bounds.
            this.trashButton = new NSButton (new CGRect (Bounds.Width - trushsize - 20, Bounds.Height / 2 - 4, trushsize, trushsize));
            this.trashButton.Image = new NSImage("trash.png");
            this.trashButton.ImagePosition = NSCellImagePosition.ImageOnly;
            this.trashButton.Bordered = false;
            this.trashButton.FocusRingType = NSFocusRingType.None;
            this.trashButton.Target = this;
            // This selector must match the Action export on trashButtonPressed.
            this.trashButton.Action = new Selector ("trashButtonPressed:");
            AddSubview (this.trashButton);

            //setup error information title
            this.errorInfoLabel = new NSTextField (new CGRect (54, Bounds.Height - 20 - 22, Bounds.Width - 65, 20));
            this.errorInfoLabel.Editable = false;
            this.errorInfoLabel.Selectable = false;
            this.errorInfoLabel.Bordered = false;
            this.errorInfoLabel.Font = NSFont.BoldSystemFontOfSize (NSFont.SystemFontSize + 4);
            this.errorInfoLabel.DrawsBackground = false;
            this.errorInfoLabel.TextColor = NSColor.FromSrgb (0.61f, 0f, 0.03f, 1f);
            // A fixed string that bypasses LanguageHelper, so it stays the same after a language
            // change.
            this.errorInfoLabel.StringValue = "Important Error";
            AddSubview (this.errorInfoLabel);

            //setup error information detail
            this.errorInfoDetailLabel = new NSTextField (new CGRect (20, 10, Bounds.Width - 40, 80));
            this.errorInfoDetailLabel.Editable = false;
            this.errorInfoDetailLabel.Selectable = false;
            this.errorInfoDetailLabel.Bordered = false;
            this.errorInfoDetailLabel.Font = NSFont.SystemFontOfSize (NSFont.SystemFontSize);
            this.errorInfoDetailLabel.DrawsBackground = false;
            this.errorInfoDetailLabel.Cell.LineBreakMode = NSLineBreakMode.CharWrapping;
            AddSubview (this.errorInfoDetailLabel);

            //setup error info image view
            this.errorImageView = new NSImageView (new CGRect (20, Bounds.Height - 45, 28, 28));
            this.errorImageView.Image = new NSImage("csv-error.png");
            this.errorImageView.UnregisterDraggedTypes ();
            AddSubview (this.errorImageView);

            //disable all subviews
            DisplayFileInfo (false);
        }

        /// <summary>
        /// Reads the file size from disk; a path with no file (an invalid one) counts as 0 KB.
        /// </summary>
        private void FillFileInfo(string filePath){
            this.filePathLabel.StringValue = filePath;

            //remember date
            DateTime now = DateTime.Now.ToLocalTime();
            // The timestamp uses the current culture's default DateTime format.
            string date = string.Format ("Imported {0}", now.ToString ());

            //format and set file info
            long fileSizeInByte = (long) (NSFileManager.DefaultManager.GetAttributes (filePath)?.Size ?? 0);
            // Integer division truncates: 1,536 bytes shows "1 KB", and anything under 1,000 bytes
            // shows "0 KB".
            this.fileInfoLabel.StringValue = "(" + (fileSizeInByte / 1000) + " KB, " + date + ")";

            //set error detail 
            this.errorInfoDetailLabel.StringValue = "The file '" + filePath + "' can not be imported in the system.\nPlease make sure it conform to the import format.";
        }

        /// <summary>
        /// Reads hasError, so callers set that first; for example display false with hasError true
        /// hides the prompt and file views and shows only the error views.
        /// </summary>
        private void DisplayFileInfo(bool display){
            this.hasFile = display;
            

            this.arrowImageView.Hidden = (display || this.hasError);
            this.infoLabel.Hidden = (display || this.hasError);

            this.fileImageView.Hidden = !display;
            this.filePathLabel.Hidden = !display;
            this.fileInfoLabel.Hidden = !display;
            this.trashButton.Hidden = !display;

            this.errorInfoLabel.Hidden = !this.hasError;
            this.errorInfoDetailLabel.Hidden = !this.hasError;
            this.errorImageView.Hidden = !this.hasError;

            // Forces DrawRect to redraw the border with the new dash, colour and fill.
            this.SetNeedsDisplayInRect(this.Bounds);
        }


        [Action ("trashButtonPressed:")]
        private void trashButtonPressed(NSObject sender){
            // Clearing the error first makes DisplayFileInfo(false) return to the empty prompt
            // before the controller is told.
            this.hasError = false;
            DisplayFileInfo (false);
            this.uploadDataLeftSubviewController.TrashButtonPressed ();
        }

        /// <summary>
        /// With error true, hasFile becomes false, giving error views and a dashed red border; with
        /// error false, file views, a gray solid border and the white fill.
        /// </summary>
        public void DisplayFileInfo(string filePath, bool error){
            this.hasError = error;
            FillFileInfo (filePath);
            DisplayFileInfo (!error);
        }

		private void ReleaseDesignerOutlets ()
		{
		}

		#endregion
	}
}
