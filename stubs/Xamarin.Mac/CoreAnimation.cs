// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: a layer keeps its
// colour and draws nothing.
using CoreGraphics;
using Foundation;

namespace CoreAnimation
{
    public class CALayer : NSObject
    {
        public CGColor BackgroundColor { get; set; }
    }
}
