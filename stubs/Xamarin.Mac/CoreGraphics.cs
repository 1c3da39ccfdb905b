// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: geometry, and a
// PDF context that renders nothing but records what is drawn (texts with their positions,
// filled rectangles, embedded chart pages with their slot) and writes that record, one line per
// item, to its file when it is closed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Foundation;

namespace CoreGraphics
{
    public struct CGPoint
    {
        public CGPoint(nfloat x, nfloat y)
        {
            X = x;
            Y = y;
        }

        public nfloat X { get; set; }

        public nfloat Y { get; set; }
    }

    public struct CGSize
    {
        public CGSize(nfloat width, nfloat height)
        {
            Width = width;
            Height = height;
        }

        public nfloat Width { get; set; }

        public nfloat Height { get; set; }
    }

    public struct CGRect
    {
        public CGRect(nfloat x, nfloat y, nfloat width, nfloat height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public nfloat X { get; set; }

        public nfloat Y { get; set; }

        public nfloat Width { get; set; }

        public nfloat Height { get; set; }

        public CGPoint Location => new CGPoint(X, Y);

        public CGSize Size => new CGSize(Width, Height);

        public nfloat GetMaxX()
        {
            // Neither this nor GetMinY standardizes a rectangle with a negative width or height,
            // which CoreGraphics' CGRectGetMaxX and CGRectGetMinY do.
            return X + Width;
        }

        public nfloat GetMinY()
        {
            return Y;
        }
    }

    public class CGColor
    {
        public CGColor(nfloat red, nfloat green, nfloat blue)
        {
        }
    }

    /// <summary>
    /// Maps (x, y) to (xx*x + xy*y + x0, yx*x + yy*y + y0).
    /// </summary>
    public struct CGAffineTransform
    {
        readonly double xx, yx, xy, yy, x0, y0;

        internal CGAffineTransform(double xx, double yx, double xy, double yy, double x0, double y0)
        {
            this.xx = xx;
            this.yx = yx;
            this.xy = xy;
            this.yy = yy;
            this.x0 = x0;
            this.y0 = y0;
        }

        internal static CGAffineTransform MakeIdentity()
        {
            return new CGAffineTransform(1, 0, 0, 1, 0, 0);
        }

        public static CGAffineTransform MakeScale(nfloat sx, nfloat sy)
        {
            return new CGAffineTransform(sx, 0, 0, sy, 0, 0);
        }

        internal static CGAffineTransform MakeTranslation(double tx, double ty)
        {
            return new CGAffineTransform(1, 0, 0, 1, tx, ty);
        }

        /// <summary>
        /// The transform that applies a first, then b.
        /// </summary>
        internal static CGAffineTransform Multiply(CGAffineTransform a, CGAffineTransform b)
        {
            return new CGAffineTransform(
                a.xx * b.xx + a.yx * b.xy,
                a.xx * b.yx + a.yx * b.yy,
                a.xy * b.xx + a.yy * b.xy,
                a.xy * b.yx + a.yy * b.yy,
                a.x0 * b.xx + a.y0 * b.xy + b.x0,
                a.x0 * b.yx + a.y0 * b.yy + b.y0);
        }

        internal (double X, double Y) Apply(double x, double y)
        {
            return (xx * x + xy * y + x0, yx * x + yy * y + y0);
        }
    }

    public enum CGTextEncoding
    {
        MacRoman = 1
    }

    public enum CGTextDrawingMode
    {
        Fill
    }

    public enum CGPDFBox
    {
        Crop = 1
    }

    public class CGContext : IDisposable
    {
        CGAffineTransform ctm = CGAffineTransform.MakeIdentity();
        readonly Stack<CGAffineTransform> states = new Stack<CGAffineTransform>();

        public CGAffineTransform TextMatrix { get; set; }

        public CGPoint TextPosition { get; set; }

        public void TranslateCTM(nfloat tx, nfloat ty)
        {
            ctm = CGAffineTransform.Multiply(CGAffineTransform.MakeTranslation(tx, ty), ctm);
        }

        public void ScaleCTM(nfloat sx, nfloat sy)
        {
            ctm = CGAffineTransform.Multiply(CGAffineTransform.MakeScale(sx, sy), ctm);
        }

        public void ConcatCTM(CGAffineTransform transform)
        {
            ctm = CGAffineTransform.Multiply(transform, ctm);
        }

        public void SaveState()
        {
            states.Push(ctm);
        }

        public void RestoreState()
        {
            ctm = states.Pop();
        }

        public void SelectFont(string name, nfloat size, CGTextEncoding textEncoding)
        {
        }

        public void SetTextDrawingMode(CGTextDrawingMode mode)
        {
        }

        public void SetLineWidth(nfloat width)
        {
        }

        public void FillRect(CGRect rect)
        {
            var box = ToPage(rect.X, rect.Y, rect.Width, rect.Height);
            Record("rect " + box);
        }

        public void DrawPDFPage(CGPDFPage page)
        {
            var box = ToPage(0, 0, page.Box.Width, page.Box.Height);
            Record(string.Format(CultureInfo.InvariantCulture, "chart {0} from a {1}x{2} PDF", box, N(page.Box.Width), N(page.Box.Height)));
        }

        internal void DrawText(string text)
        {
            // Only the CTM maps TextPosition here; TextMatrix, which CoreGraphics also applies
            // when placing text, is ignored.
            var (x, y) = ctm.Apply(TextPosition.X, TextPosition.Y);
            Record(string.Format(CultureInfo.InvariantCulture, "text {0} {1} {2}", N(x), N(PageHeight - y), text));
        }

        /// <summary>
        /// Turns a rectangle in user space into page coordinates with the origin at the top left.
        /// </summary>
        string ToPage(double x, double y, double width, double height)
        {
            var a = ctm.Apply(x, y);
            var b = ctm.Apply(x + width, y + height);
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3}",
                N(System.Math.Min(a.X, b.X)), N(PageHeight - System.Math.Max(a.Y, b.Y)), N(System.Math.Abs(b.X - a.X)), N(System.Math.Abs(b.Y - a.Y)));
        }

        static string N(double value)
        {
            return System.Math.Round(value, 2).ToString(CultureInfo.InvariantCulture);
        }

        protected double PageHeight { get; set; }

        protected virtual void Record(string line)
        {
        }

        protected void ResetState()
        {
            ctm = CGAffineTransform.MakeIdentity();
            states.Clear();
        }

        public void Dispose()
        {
        }
    }

    public class CGContextPDF : CGContext
    {
        readonly string path;
        readonly List<string> record = new List<string>();

        public CGContextPDF(NSUrl url)
        {
            path = url.Path;
        }

        public void BeginPage(CGRect rect)
        {
            ResetState();
            PageHeight = rect.Height;
            record.Add(string.Format(CultureInfo.InvariantCulture, "page {0}x{1}", (double)rect.Width, (double)rect.Height));
        }

        public void EndPage()
        {
            record.Add("end page");
        }

        protected override void Record(string line)
        {
            record.Add(line);
        }

        public void Flush()
        {
        }

        public void Close()
        {
            File.WriteAllLines(path, record);
        }
    }

    public class CGPDFDocument : IDisposable
    {
        readonly List<CGRect> pages;

        CGPDFDocument(List<CGRect> pages)
        {
            this.pages = pages;
        }

        /// <summary>
        /// Reads the page objects of a PDF file and each page's crop box (else its media box,
        /// from the page or its page tree).
        /// </summary>
        public static CGPDFDocument FromFile(string str)
        {
            if (!File.Exists(str))
                return null;
            var text = Encoding.Latin1.GetString(File.ReadAllBytes(str));
            var objects = Regex.Matches(text, @"(\d+)\s+0\s+obj(.*?)endobj", RegexOptions.Singleline)
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
            string Box(string body)
            {
                var box = Regex.Match(body, @"/CropBox\s*\[([^\]]*)\]");
                if (!box.Success)
                    box = Regex.Match(body, @"/MediaBox\s*\[([^\]]*)\]");
                if (box.Success)
                    return box.Groups[1].Value;
                var parent = Regex.Match(body, @"/Parent\s+(\d+)\s+0\s+R");
                return parent.Success && objects.TryGetValue(parent.Groups[1].Value, out var parentBody) ? Box(parentBody) : null;
            }
            var pages = new List<CGRect>();
            // Pages are numbered in the order their objects appear in the file, not in page tree
            // order as CoreGraphics numbers them. Only objects of generation 0 written out in
            // plain text are found, so pages inside compressed object streams are missed.
            foreach (var body in objects.Values.Where(b => Regex.IsMatch(b, @"/Type\s*/Page(?![s\w])")))
            {
                var numbers = Box(body)?.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                if (numbers != null && numbers.Length == 4)
                    pages.Add(new CGRect((nfloat)numbers[0], (nfloat)numbers[1], (nfloat)(numbers[2] - numbers[0]), (nfloat)(numbers[3] - numbers[1])));
            }
            return new CGPDFDocument(pages);
        }

        public CGPDFPage GetPage(nint page)
        {
            return page >= 1 && page <= pages.Count ? new CGPDFPage(pages[(int)page - 1]) : null;
        }

        public void Dispose()
        {
        }
    }

    public class CGPDFPage : IDisposable
    {
        internal CGPDFPage(CGRect box)
        {
            Box = box;
        }

        internal CGRect Box { get; }

        /// <summary>
        /// Maps the page's box into rect, centred, scaled down (never up) to fit when
        /// preserveAspectRatio is set; rotation is not supported.
        /// </summary>
        public CGAffineTransform GetDrawingTransform(CGPDFBox box, CGRect rect, int rotate, bool preserveAspectRatio)
        {
            double sx = rect.Width / Box.Width, sy = rect.Height / Box.Height;
            if (preserveAspectRatio)
                sx = sy = System.Math.Min(1, System.Math.Min(sx, sy));
            var x0 = rect.X + (rect.Width - Box.Width * sx) / 2 - Box.X * sx;
            var y0 = rect.Y + (rect.Height - Box.Height * sy) / 2 - Box.Y * sy;
            return new CGAffineTransform(sx, 0, 0, sy, x0, y0);
        }

        public void Dispose()
        {
        }
    }
}
