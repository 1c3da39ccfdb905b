// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: a text line that
// a recording context takes down at its text position.
using System;
using CoreGraphics;
using Foundation;

namespace CoreText
{
    public class CTStringAttributes
    {
        public bool ForegroundColorFromContext { get; set; }
    }

    public class CTLine : IDisposable
    {
        readonly string text;

        public CTLine(NSAttributedString value)
        {
            text = value.Value;
        }

        public void Draw(CGContext context)
        {
            context.DrawText(text);
        }

        public void Dispose()
        {
        }
    }
}
