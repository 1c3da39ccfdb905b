// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: reads the plain
// Interface Builder XIB files the program ships, creates their objects (a [Register]ed class for
// a customClass, else the AppKit class of the element), sets outlets, targets and actions, and
// sends AwakeFromNib to every object and then to the File's Owner.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using CoreGraphics;
using Foundation;
using ObjCRuntime;

namespace AppKit
{
    static class NibLoader
    {
        static readonly Dictionary<string, Type> Elements = new Dictionary<string, Type>
        {
            ["customObject"] = typeof(NSObject),
            ["window"] = typeof(NSWindow),
            ["view"] = typeof(NSView),
            ["customView"] = typeof(NSView),
            ["clipView"] = typeof(NSView),
            ["scrollView"] = typeof(NSScrollView),
            ["button"] = typeof(NSButton),
            ["textField"] = typeof(NSTextField),
            ["comboBox"] = typeof(NSComboBox),
            ["segmentedControl"] = typeof(NSSegmentedControl),
            ["tableView"] = typeof(NSTableView),
            ["tableColumn"] = typeof(NSTableColumn),
            ["tableCellView"] = typeof(NSTableCellView),
            ["toolbar"] = typeof(NSToolbar),
            ["toolbarItem"] = typeof(NSToolbarItem),
            ["webView"] = typeof(WebKit.WebView),
        };

        static Dictionary<string, Type> registered;

        internal static void Load(string nibName, NSObject owner)
        {
            var path = NSBundle.MainBundle.PathForResource(nibName, "xib");
            if (path == null)
                throw new FileNotFoundException("No nib named " + nibName + " in the bundle");
            // Reads the XIB source as XML at run time; Cocoa loads nib files in which the XIB's
            // objects and settings are already archived.
            Instantiate(XDocument.Load(path).Root.Element("objects").Elements(), owner);
        }

        /// <summary>
        /// Makes the objects of these elements and their subtrees; "-2" is the File's Owner, which
        /// is sent AwakeFromNib after them, as Cocoa does for each cell view made with an owner too.
        /// </summary>
        static Dictionary<string, NSObject> Instantiate(IEnumerable<XElement> elements, NSObject owner)
        {
            var ids = new Dictionary<string, NSObject> { ["-2"] = owner, ["-3"] = NSApplication.SharedApplication };
            var created = new List<NSObject>();
            foreach (var element in elements)
                Create(element, null, ids, created);
            foreach (var element in elements)
                Connect(element, ids);
            foreach (var obj in created)
                obj.AwakeFromNib();
            owner?.AwakeFromNib();
            return ids;
        }

        static void Create(XElement element, NSObject parent, Dictionary<string, NSObject> ids, List<NSObject> created)
        {
            var id = (string)element.Attribute("id");
            var obj = parent;
            var type = TypeOf(element);
            if (type != null && id != null && !ids.ContainsKey(id) && !id.StartsWith("-"))
            {
                obj = New(type);
                ids[id] = obj;
                created.Add(obj);
                Configure(obj, element);
                Attach(obj, element, parent);
            }
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName == "prototypeCellViews")
                {
                    var table = (NSTableView)parent;
                    foreach (var prototype in child.Elements())
                    {
                        var prototypeId = (string)prototype.Attribute("id");
                        table.prototypes[(string)prototype.Attribute("identifier")] = cellOwner => (NSView)Instantiate(new[] { prototype }, cellOwner)[prototypeId];
                    }
                }
                else if (child.Name.LocalName != "connections")
                {
                    Create(child, obj, ids, created);
                }
            }
        }

        static Type TypeOf(XElement element)
        {
            var customClass = (string)element.Attribute("customClass");
            if (customClass != null)
            {
                if (registered == null)
                {
                    registered = new Dictionary<string, Type>();
                    foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                        foreach (var type in assembly.GetTypes())
                            if (type.GetCustomAttribute<RegisterAttribute>(false) is RegisterAttribute register)
                                registered[register.Name] = type;
                }
                if (registered.TryGetValue(customClass, out var registeredType))
                    return registeredType;
                if (customClass == "NSObject" || customClass == "NSApplication" || customClass == "FirstResponder")
                    return null;
                // Cocoa logs an unknown class and falls back to the element's own class; this stub
                // throws instead.
                throw new InvalidOperationException("No class is registered as " + customClass);
            }
            // An element not in the table, such as a menu or a constraint, makes no object here,
            // and its children attach to the nearest created ancestor; Cocoa creates every object
            // in the file.
            return Elements.TryGetValue(element.Name.LocalName, out var elementType) ? elementType : null;
        }

        /// <summary>
        /// Through the (NSCoder) constructor where the class has one, else (IntPtr), else ().
        /// </summary>
        static NSObject New(Type type)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var coder = type.GetConstructor(flags, null, new[] { typeof(NSCoder) }, null);
            if (coder != null)
                return (NSObject)coder.Invoke(new object[] { new NSCoder() });
            var handle = type.GetConstructor(flags, null, new[] { typeof(IntPtr) }, null);
            if (handle != null)
                return (NSObject)handle.Invoke(new object[] { IntPtr.Zero });
            return (NSObject)Activator.CreateInstance(type, true);
        }

        static void Configure(NSObject obj, XElement element)
        {
            // Only hidden, identifier, frame and the few attributes below are applied; fonts,
            // colours, constraints, autoresizing and all other XIB settings are ignored, unlike
            // Cocoa.
            var cell = element.Elements().FirstOrDefault(e => (string)e.Attribute("key") == "cell");
            var frame = element.Elements("rect").FirstOrDefault(e => (string)e.Attribute("key") == "frame");
            if (obj is NSView view)
            {
                view.Hidden = (string)element.Attribute("hidden") == "YES";
                view.Identifier = (string)element.Attribute("identifier");
                if (frame != null)
                    view.Frame = new CGRect(Number(frame, "x"), Number(frame, "y"), Number(frame, "width"), Number(frame, "height"));
            }
            switch (obj)
            {
                case NSWindow window:
                    window.Title = (string)element.Attribute("title") ?? string.Empty;
                    break;
                case NSTextField field:
                    // A cell with no title leaves StringValue null here, where Cocoa gives an
                    // empty string.
                    field.StringValue = (string)cell?.Attribute("title");
                    field.PlaceholderString = (string)cell?.Attribute("placeholderString");
                    field.Editable = (string)cell?.Attribute("editable") == "YES";
                    break;
                case NSButton button:
                    button.Title = (string)cell?.Attribute("title") ?? string.Empty;
                    button.IsRadio = (string)cell?.Attribute("type") == "radio";
                    button.State = (string)cell?.Attribute("state") == "on" ? NSCellStateValue.On : NSCellStateValue.Off;
                    break;
                case NSSegmentedControl segmentedControl:
                    var segments = cell?.Element("segments")?.Elements("segment").ToList() ?? new List<XElement>();
                    segmentedControl.labels.AddRange(segments.Select(s => (string)s.Attribute("label") ?? string.Empty));
                    segmentedControl.SelectedSegment = segments.FindIndex(s => (string)s.Attribute("selected") == "YES");
                    break;
                case NSTableColumn column:
                    column.Identifier = (string)element.Attribute("identifier");
                    column.Width = Number(element, "width");
                    break;
                case NSToolbarItem item:
                    item.Identifier = (string)element.Attribute("identifier");
                    item.Label = (string)element.Attribute("label") ?? string.Empty;
                    break;
            }
        }

        static nfloat Number(XElement element, string name)
        {
            var value = (string)element.Attribute(name);
            return value == null ? 0 : (nfloat)double.Parse(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A view goes into its window or its superview, a column into its table, a toolbar into
        /// its window and an item into its toolbar.
        /// </summary>
        static void Attach(NSObject obj, XElement element, NSObject parent)
        {
            switch (obj)
            {
                case NSView view when parent is NSWindow window:
                    window.ContentView = view;
                    break;
                case NSView view when parent is NSView superview:
                    superview.AddSubview(view);
                    break;
                case NSTableColumn column when parent is NSTableView table:
                    table.columns.Add(column);
                    break;
                case NSToolbar toolbar when parent is NSWindow window:
                    window.Toolbar = toolbar;
                    break;
                case NSToolbarItem item when parent is NSToolbar toolbar:
                    toolbar.items.Add(item);
                    break;
            }
        }

        static void Connect(XElement element, Dictionary<string, NSObject> ids)
        {
            var id = (string)element.Attribute("id");
            foreach (var child in element.Elements())
            {
                if (child.Name.LocalName == "connections" && id != null && ids.TryGetValue(id, out var source))
                {
                    foreach (var outlet in child.Elements("outlet"))
                        SetOutlet(source, (string)outlet.Attribute("property"), ids[(string)outlet.Attribute("destination")]);
                    foreach (var action in child.Elements("action"))
                    {
                        ids.TryGetValue((string)action.Attribute("target"), out var target);
                        SetOutlet(source, "target", target);
                        SetOutlet(source, "action", new Selector((string)action.Attribute("selector")));
                    }
                }
                else if (child.Name.LocalName != "prototypeCellViews")
                {
                    Connect(child, ids);
                }
            }
        }

        /// <summary>
        /// Sets the property with the outlet's name (or its property name: "delegate" is Delegate
        /// or WeakDelegate) or an [Outlet] field, looking from the object's own class down.
        /// </summary>
        static void SetOutlet(object obj, string name, object value)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            var capitalized = char.ToUpperInvariant(name[0]) + name.Substring(1);
            for (var type = obj.GetType(); type != null; type = type.BaseType)
            {
                foreach (var candidate in new[] { name, capitalized, "Weak" + capitalized })
                {
                    var property = type.GetProperty(candidate, flags);
                    if (property?.SetMethod != null && (value == null || property.PropertyType.IsInstanceOfType(value)))
                    {
                        property.SetValue(obj, value);
                        return;
                    }
                }
                var field = type.GetField(name, flags);
                if (field != null && field.GetCustomAttribute<OutletAttribute>() != null)
                {
                    field.SetValue(obj, value);
                    return;
                }
            }
            // Cocoa raises a key-value coding exception for an unknown outlet key; this stub
            // throws InvalidOperationException instead.
            throw new InvalidOperationException(obj.GetType().Name + " has no outlet " + name);
        }
    }
}
