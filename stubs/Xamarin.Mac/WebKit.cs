// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: a web view that
// keeps the page it was asked to load; it renders nothing.
using System;
using AppKit;
using Foundation;

namespace WebKit
{
    [Register("WebView")]
    public class WebView : NSView
    {
        public WebView(IntPtr handle) : base(handle)
        {
            MainFrame = new WebFrame();
        }

        public WebFrame MainFrame { get; }
    }

    public class WebFrame : NSObject
    {
        public void LoadRequest(NSUrlRequest request)
        {
            Url = request.Url;
        }

        internal NSUrl Url { get; private set; }
    }
}
