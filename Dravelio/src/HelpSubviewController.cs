using System;
using Foundation;
using AppKit;
using WebKit;
using Alterix.Common.PCL;

namespace Dravelio
{
	/// <summary>
	/// Shows the Help HTML page for the current standard and language, and reloads it when the
	/// language changes.
	/// </summary>
	[Register ("HelpSubviewController")]
	public class HelpSubviewController : NSViewController
	{
        #region Constructors
		// Called when created from unmanaged code
		public HelpSubviewController (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public HelpSubviewController (NSCoder coder) : base (coder)
		{
			Initialize ();
		}
		
		// Call to load from the XIB/NIB file
		public HelpSubviewController () : base ("HelpSubview", NSBundle.MainBundle)
		{
			Initialize ();
		}
		
		// Shared initialization code
		void Initialize ()
		{

		}
        #endregion

        //strongly typed view accessor
        public new HelpSubview View
		{
			get
			{
				return (HelpSubview)base.View;
			}
		}

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Loads the page before observing, so the first load uses the language set at
            // start-up.
            UpdateLabels();

            NSNotificationCenter.DefaultCenter.AddObserver(new NSString("com.b-i.oxford.Nortatro-osx.languageChanged"), AppLanguageChanged);
        }

        #region Notifications

        void AppLanguageChanged(NSNotification obj)
        {
            UpdateLabels();
        }
        #endregion

        #region Private Methods
        
        void UpdateLabels()
        {
            var url = HelpHTMLPageURL();
            var request = new NSUrlRequest(url);
            webView.MainFrame.LoadRequest(request);
        }

        NSUrl HelpHTMLPageURL()
        {
            // Names a bundle HTML file. For example, with Preterm the name becomes
            // "html/Help_preterm" followed by the language postfix.
            string page = "html/Help";
            // Fetal standard
            if (AppDelegate.APPLICATION_TYPE == ApplicationType.Fetal)
            {
                page += "_fetal" + LanguageHelper.Postfix;
            }

            // Preterm
            else if (AppDelegate.APPLICATION_TYPE == ApplicationType.Preterm)
            {
                page += "_preterm" + LanguageHelper.Postfix;
            }

            // Only Fetal and Preterm add a suffix. Other types fall back to plain "html/Help" without
            // a language postfix. A missing file yields a null url.
            var url = NSBundle.MainBundle.GetUrlForResource(page, "html");
            return url;
        }
        #endregion

        #region Outlets

        [Outlet]
        WebView webView { get; set; }

        void ReleaseDesignerOutlets()
        {
            if (webView != null)
            {
                webView.Dispose();
                webView = null;
            }
        }
        #endregion
    }
}
