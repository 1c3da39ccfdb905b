// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: the Foundation
// types the program uses, over plain .NET (strings, files, settings kept for the run).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using AppKit;
using ObjCRuntime;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
    public class ExportAttribute : Attribute
    {
        public ExportAttribute(string selector)
        {
            Selector = selector;
        }

        public string Selector { get; }
    }

    public class ActionAttribute : ExportAttribute
    {
        public ActionAttribute(string selector) : base(selector)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class OutletAttribute : Attribute
    {
    }

    public class NSObject : IDisposable
    {
        public NSObject()
        {
            Handle = Runtime.Register(this);
        }

        /// <summary>
        /// A fresh handle is always given: the stand-in has no native object behind the pointer.
        /// </summary>
        public NSObject(IntPtr handle) : this()
        {
        }

        public NSObject(NSCoder coder) : this()
        {
        }

        public IntPtr Handle { get; }

        public virtual void AwakeFromNib()
        {
        }

        public virtual bool IsEqual(NSObject anObject)
        {
            return Equals(anObject);
        }

        /// <summary>
        /// Does nothing in this stub, unlike Xamarin.Mac, where Dispose releases the native object
        /// behind the handle.
        /// </summary>
        public void Dispose()
        {
        }

        readonly Dictionary<string, NSObject> values = new Dictionary<string, NSObject>();

        public virtual void SetValueForKey(NSObject value, NSString key)
        {
            values[key] = value;
        }

        /// <summary>
        /// A key never set gives null here, and any key can be stored on any object; Cocoa's
        /// key-value coding goes through the class's properties and throws for a key the class does
        /// not define.
        /// </summary>
        public virtual NSObject ValueForKey(NSString key)
        {
            return values.TryGetValue(key, out var value) ? value : null;
        }
    }

    public class NSCoder : NSObject
    {
    }

    public class NSString : NSObject
    {
        readonly string value;

        public NSString(string str)
        {
            value = str ?? string.Empty;
        }

        public string PathExtension => Path.GetExtension(value).TrimStart('.');

        public override string ToString()
        {
            return value;
        }

        public override bool Equals(object obj)
        {
            return obj is NSString other && other.value == value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public override bool IsEqual(NSObject anObject)
        {
            return Equals(anObject);
        }

        public static bool operator ==(NSString a, NSString b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(NSString a, NSString b)
        {
            return !Equals(a, b);
        }

        public static implicit operator string(NSString str)
        {
            return str?.value;
        }

        public static explicit operator NSString(string str)
        {
            return str == null ? null : new NSString(str);
        }
    }

    public class NSArray : NSObject
    {
        readonly NSObject[] items;

        NSArray(NSObject[] items)
        {
            this.items = items;
        }

        public static NSArray FromStrings(params string[] items)
        {
            return new NSArray(items.Select(item => (NSObject)new NSString(item)).ToArray());
        }

        internal static NSArray FromNSObjects(params NSObject[] items)
        {
            return new NSArray(items);
        }

        public nuint Count => (nuint)items.Length;

        public IntPtr ValueAt(nuint index)
        {
            return items[(int)index].Handle;
        }

        internal IEnumerable<NSObject> Items => items;
    }

    public class NSIndexSet : NSObject, IEnumerable<nuint>
    {
        readonly List<nuint> indexes;

        internal NSIndexSet(IEnumerable<nuint> indexes)
        {
            this.indexes = indexes.ToList();
        }

        public IEnumerator<nuint> GetEnumerator()
        {
            return indexes.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class NSUrl : NSObject
    {
        NSUrl(string path)
        {
            Path = path;
        }

        public static NSUrl FromFilename(string path)
        {
            return new NSUrl(System.IO.Path.GetFullPath(path));
        }

        public string Path { get; }
    }

    public class NSUrlRequest : NSObject
    {
        public NSUrlRequest(NSUrl url)
        {
            Url = url;
        }

        public NSUrl Url { get; }
    }

    public class NSNotification : NSObject
    {
        internal NSNotification(string name, NSObject obj)
        {
            Name = name;
            Object = obj;
        }

        public string Name { get; }

        public NSObject Object { get; }
    }

    public class NSNotificationCenter : NSObject
    {
        public static NSNotificationCenter DefaultCenter { get; } = new NSNotificationCenter();

        readonly List<KeyValuePair<string, Action<NSNotification>>> observers = new List<KeyValuePair<string, Action<NSNotification>>>();

        public NSObject AddObserver(NSString aName, Action<NSNotification> notify)
        {
            observers.Add(new KeyValuePair<string, Action<NSNotification>>(aName, notify));
            return new NSObject();
        }

        public void PostNotificationName(string aName, NSObject anObject)
        {
            var notification = new NSNotification(aName, anObject);
            // Only observers added under exactly this name are called; Cocoa also calls observers
            // added with a null name, for every notification.
            foreach (var observer in observers.Where(o => o.Key == aName).ToList())
                observer.Value(notification);
        }
    }

    public class NSUserDefaults : NSObject
    {
        /// <summary>
        /// Starts, as a Mac set to English does, with AppleLanguages holding "en".
        /// </summary>
        public static NSUserDefaults StandardUserDefaults { get; } = new NSUserDefaults();

        NSUserDefaults()
        {
            SetValueForKey(NSArray.FromStrings("en"), new NSString("AppleLanguages"));
        }

        /// <summary>
        /// Writes nothing anywhere and always returns true.
        /// </summary>
        public bool Synchronize()
        {
            return true;
        }

        public string[] StringArrayForKey(string defaultName)
        {
            return (ValueForKey(new NSString(defaultName)) as NSArray)?.Items.Select(item => item.ToString()).ToArray();
        }
    }

    public class NSBundle : NSObject
    {
        readonly string resourcePath;
        Dictionary<string, string> strings;

        NSBundle(string resourcePath)
        {
            this.resourcePath = resourcePath;
        }

        /// <summary>
        /// The program's resources are copied to Resources/ beside the built program.
        /// </summary>
        public static NSBundle MainBundle { get; } = new NSBundle(Path.Combine(AppContext.BaseDirectory, "Resources"));

        static readonly Dictionary<string, NSBundle> bundles = new Dictionary<string, NSBundle>();

        /// <summary>
        /// The same bundle object for the same folder, as Cocoa keeps them.
        /// </summary>
        public static NSBundle FromPath(string path)
        {
            if (!Directory.Exists(path))
                return null;
            if (!bundles.TryGetValue(path, out var bundle))
                bundles[path] = bundle = new NSBundle(path);
            return bundle;
        }

        public string ResourcePath => resourcePath;

        /// <summary>
        /// Parses Info.plist from the resource folder on every call and wraps the text after the
        /// key as an NSString, so a number or boolean entry comes back as a string, where Cocoa
        /// gives an NSNumber.
        /// </summary>
        public NSObject ObjectForInfoDictionary(string key)
        {
            var plist = XDocument.Load(Path.Combine(resourcePath, "Info.plist"));
            var keyElement = plist.Descendants("key").FirstOrDefault(k => k.Value == key);
            return keyElement == null ? null : new NSString(((XElement)keyElement.NextNode).Value);
        }

        public string PathForResource(string name, string ofType)
        {
            var path = Path.Combine(resourcePath, name + (string.IsNullOrEmpty(ofType) ? "" : "." + ofType));
            return File.Exists(path) || Directory.Exists(path) ? path : null;
        }

        public NSUrl GetUrlForResource(string name, string fileExtension)
        {
            var path = PathForResource(name, fileExtension);
            return path == null ? null : NSUrl.FromFilename(path);
        }

        /// <summary>
        /// Reads the bundle's Localizable.strings; a missing key gives the value, else the key.
        /// </summary>
        public string LocalizedString(string key, string value)
        {
            // Only the Localizable.strings directly in the resource folder is read, once per
            // bundle; Cocoa picks the file from the .lproj folder of the user's preferred
            // language.
            if (strings == null)
            {
                var path = Path.Combine(resourcePath, "Localizable.strings");
                strings = File.Exists(path) ? ReadStrings(File.ReadAllText(path)) : new Dictionary<string, string>();
            }
            return strings.TryGetValue(key, out var text) ? text : string.IsNullOrEmpty(value) ? key : value;
        }

        static Dictionary<string, string> ReadStrings(string text)
        {
            var result = new Dictionary<string, string>();
            text = Regex.Replace(text, @"/\*.*?\*/|^\s*//.*$", "", RegexOptions.Singleline | RegexOptions.Multiline);
            foreach (Match match in Regex.Matches(text, @"""((?:[^""\\]|\\.)*)""\s*=\s*""((?:[^""\\]|\\.)*)""\s*;"))
                result[Unescape(match.Groups[1].Value)] = Unescape(match.Groups[2].Value);
            return result;
        }

        static string Unescape(string text)
        {
            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
        }
    }

    public class NSFileManager : NSObject
    {
        public static NSFileManager DefaultManager { get; } = new NSFileManager();

        /// <summary>
        /// Null when nothing is at the path, as on macOS.
        /// </summary>
        public NSFileAttributes GetAttributes(string path)
        {
            // A directory also gives null in this stub, and only the size is filled in; macOS
            // returns attributes for directories too.
            return File.Exists(path) ? new NSFileAttributes { Size = (ulong)new FileInfo(path).Length } : null;
        }
    }

    public class NSFileAttributes
    {
        public ulong? Size { get; set; }
    }

    public class NSAttributedString : NSObject
    {
        /// <summary>
        /// All three constructors keep only the text and drop the font, colour and other
        /// attributes, and DrawAtPoint draws nothing.
        /// </summary>
        public NSAttributedString(string str, NSStringAttributes attributes)
        {
            Value = str;
        }

        public NSAttributedString(string str, CoreText.CTStringAttributes attributes)
        {
            Value = str;
        }

        public NSAttributedString(string str, NSFont font = null, NSColor foregroundColor = null, float baselineOffset = 0)
        {
            Value = str;
        }

        public string Value { get; protected set; }

        public void DrawAtPoint(CoreGraphics.CGPoint point)
        {
        }
    }

    public class NSMutableAttributedString : NSAttributedString
    {
        public NSMutableAttributedString(NSAttributedString str) : base(str.Value)
        {
        }

        public void Append(NSAttributedString str)
        {
            Value += str.Value;
        }
    }

    public class NSCharacterSet : NSObject
    {
        /// <summary>
        /// Neither set holds or can test any characters in this stub, unlike Cocoa's decimal digit
        /// set and its inverse.
        /// </summary>
        public static NSCharacterSet DecimalDigits { get; } = new NSCharacterSet();

        public NSCharacterSet InvertedSet => new NSCharacterSet();
    }

    public enum NSNumberFormatterStyle
    {
        Decimal = 1
    }

    public class NSNumberFormatter : NSObject
    {
        public bool AllowsFloats { get; set; }

        public bool AlwaysShowsDecimalSeparator { get; set; }

        public NSNumberFormatterStyle NumberStyle { get; set; }
    }
}
