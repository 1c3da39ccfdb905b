using System;
using Foundation;
using AppKit;
using WebKit;
using Alterix.Common.PCL;

namespace Dravelio
{
	/// <summary>
	/// Shows the About HTML page for the current standard and language, and reloads it when the
	/// language changes.
	/// </summary>
	[Register ("AboutSubviewController")]
	public class AboutSubviewController : NSViewController
	{
		#region Constructors

		// Called when created from unmanaged code
		public AboutSubviewController (IntPtr handle) : base (handle)
		{
			Initialize ();
		}
		
		// Called when created directly from a XIB file
		[Export ("initWithCoder:")]
		public AboutSubviewController (NSCoder coder) : base (coder)
		{
			Initialize ();
		}
		
		// Call to load from the XIB/NIB file
		public AboutSubviewController () : base ("AboutSubview", NSBundle.MainBundle)
		{
			Initialize ();
		}
		
		// Shared initialization code
		void Initialize ()
		{

		}
		#endregion

		//strongly typed view accessor
		public new AboutSubview View
		{
			get
			{
				return (AboutSubview)base.View;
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
            // If no bundle resource matches the built name, url is null and the request is built
            // from null.
            var url = AboutHTMLPageURL();
            var request = new NSUrlRequest(url);
            webView.MainFrame.LoadRequest(request);
        }

        NSUrl AboutHTMLPageURL()
        {
            // Names a bundle HTML file. For example, with Fetal the name becomes
            // "html/About_fetal" followed by the language postfix.
            string page = "html/About";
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

            // Only Fetal and Preterm add a suffix. Any other type looks up plain "html/About" with no
            // language postfix.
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
