// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: the keyboard,
// mouse and display. One command a line is read from the input (show, click, type, choose,
// drop, menu, row, quit); "show" prints the key window as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Foundation;

[assembly: InternalsVisibleTo("OxyPlot.Xamarin.Mac")]

namespace AppKit
{
    static class Screen
    {
        static TextReader input = Console.In;
        static TextWriter output = Console.Out;
        static NSMenu poppedUpMenu;

        internal static void Run(TextReader reader, TextWriter writer)
        {
            input = reader;
            output = writer;
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                // As AppKit does, an exception in a command is reported and the loop goes on.
                try
                {
                    Execute(line.Trim(), null);
                }
                catch (Exception e)
                {
                    output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
                    Console.Error.WriteLine(e);
                }
                output.Flush();
            }
        }

        /// <summary>
        /// Prints a prompt and takes the next input line as the answer.
        /// </summary>
        internal static string Ask(string prompt)
        {
            output.WriteLine(prompt);
            output.Flush();
            return input.ReadLine()?.Trim();
        }

        /// <summary>
        /// AppKit's pop-up menu tracking blocks until the user picks an item or dismisses the menu.
        /// Here the call returns at once, and the menu stays listed on the output until a later
        /// "menu" command activates one of its items.
        /// </summary>
        internal static void PopUp(NSMenu menu)
        {
            poppedUpMenu = menu;
            output.WriteLine("menu " + menu.Title + ": " + string.Join(" | ", menu.items.Select(item => item.Title)));
        }

        static void Execute(string line, NSView[] row)
        {
            var words = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            string Rest() => string.Join(" ", words.Skip(2));
            switch (words[0])
            {
                case "show":
                    Show();
                    break;
                case "click":
                    switch (Find(words[1], row))
                    {
                        case NSButton button:
                            button.PerformClick();
                            break;
                        case NSToolbarItem item:
                            item.Press();
                            break;
                        case NSControl control:
                            control.SendAction();
                            break;
                    }
                    break;
                case "type":
                    var field = (NSTextField)Find(words[1], row);
                    field.StringValue = Rest();
                    field.TextDidChange();
                    break;
                case "choose":
                    var chosen = (NSControl)Find(words[1], row);
                    var index = int.Parse(Rest());
                    if (chosen is NSSegmentedControl segmentedControl)
                        segmentedControl.SelectedSegment = index;
                    else
                        ((NSComboBox)chosen).SelectItem(index);
                    chosen.SendAction();
                    break;
                case "drop":
                    var view = (NSView)Find(words[1], row);
                    var pasteboard = new NSPasteboard();
                    pasteboard.SetPropertyListForType(NSArray.FromNSObjects(new NSString(Rest())), NSPasteboard.NSFilenamesType);
                    // AppKit sends prepareForDragOperation before performDragOperation and
                    // concludeDragOperation after a drop. This stub skips both and performs the
                    // drop as soon as DraggingEntered returns any operation other than None.
                    var info = new NSDraggingInfo(pasteboard);
                    if (view.DraggingEntered(info) != NSDragOperation.None)
                        view.PerformDragOperation(info);
                    break;
                case "menu":
                    var title = line.Substring(words[0].Length).Trim();
                    var menu = poppedUpMenu ?? throw new InvalidOperationException("no menu is open");
                    poppedUpMenu = null;
                    menu.items.First(item => item.Title == title).Activate();
                    break;
                case "row":
                    var table = Visible(KeyWindow.ContentView).OfType<NSTableView>().First(t => t.IsViewBased);
                    Execute(Rest(), table.RowViews[int.Parse(words[1])]);
                    break;
                default:
                    throw new InvalidOperationException("unknown command " + words[0]);
            }
        }

        static NSWindow KeyWindow => NSApplication.SharedApplication.KeyWindow;

        /// <summary>
        /// The views now on screen, in view order: hidden views and their subviews are left out.
        /// </summary>
        static IEnumerable<NSView> Visible(NSView view)
        {
            if (view == null || view.Hidden)
                yield break;
            yield return view;
            foreach (var subview in view.Subviews)
                foreach (var visible in Visible(subview))
                    yield return visible;
        }

        /// <summary>
        /// The objects whose outlets and fields name controls: the window's controller, every
        /// view on screen and the controller of each (or the views of one table row).
        /// </summary>
        static IEnumerable<object> Owners(NSView[] row)
        {
            if (row != null)
                return row.SelectMany(Visible);
            var owners = new List<object> { KeyWindow.WindowController };
            foreach (var view in Visible(KeyWindow.ContentView))
            {
                owners.Add(view);
                if (view.ViewController != null)
                    owners.Add(view.ViewController);
            }
            return owners;
        }

        static IEnumerable<KeyValuePair<string, object>> Members(object owner)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = owner.GetType(); type != null && type.Assembly != typeof(NSObject).Assembly; type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags).Where(f => typeof(NSObject).IsAssignableFrom(f.FieldType) && !f.Name.StartsWith("<")))
                    yield return new KeyValuePair<string, object>(field.Name, field.GetValue(owner));
                foreach (var property in type.GetProperties(flags).Where(p => p.GetCustomAttribute<OutletAttribute>() != null))
                    yield return new KeyValuePair<string, object>(property.Name, property.GetValue(owner));
            }
        }

        /// <summary>
        /// The control in an outlet or field of that name, else the view or toolbar item with
        /// that identifier.
        /// </summary>
        static NSObject Find(string name, NSView[] row)
        {
            var found = Owners(row).SelectMany(Members).FirstOrDefault(m => m.Key == name && m.Value != null).Value as NSObject;
            found = found ?? (row ?? new[] { KeyWindow.ContentView }).SelectMany(Visible).FirstOrDefault(v => v.Identifier == name);
            found = found ?? (row == null ? KeyWindow.Toolbar?.Items.FirstOrDefault(i => i.Identifier == name) : null);
            return found ?? throw new InvalidOperationException("nothing named " + name + " is on screen");
        }

        static Dictionary<object, string> Names(IEnumerable<object> owners)
        {
            var names = new Dictionary<object, string>();
            foreach (var member in owners.SelectMany(Members).Where(m => m.Value != null))
                if (!names.ContainsKey(member.Value))
                    names[member.Value] = member.Key;
            return names;
        }

        static void Show()
        {
            var window = KeyWindow;
            output.WriteLine("window: " + window.Title);
            if (window.Toolbar != null)
                output.WriteLine("toolbar: " + string.Join(" | ", window.Toolbar.Items.Select(item => item.Label)));
            var names = Names(Owners(null));
            foreach (var view in Visible(window.ContentView).Where(v => !InTable(v)))
            {
                if (view is NSTableView table)
                    ShowTable(table, names);
                else if (Describe(view, names) is string text)
                    output.WriteLine(text);
            }
        }

        static bool InTable(NSView view)
        {
            for (var superview = view.Superview; superview != null; superview = superview.Superview)
                if (superview is NSTableView)
                    return true;
            return false;
        }

        static void ShowTable(NSTableView table, Dictionary<object, string> names)
        {
            output.WriteLine("table" + Name(table, names) + ": " + string.Join(" | ", table.columns.Select(c => c.Identifier)));
            var viewBased = table.IsViewBased;
            for (int row = 0, count = table.RowCount; row < count; row++)
            {
                IEnumerable<string> cells;
                if (viewBased)
                {
                    var views = table.RowViews[row];
                    var rowNames = Names(views);
                    cells = views.Select(cellView => string.Join(", ", Visible(cellView).Select(v => Describe(v, rowNames)).Where(t => t != null)));
                }
                else
                {
                    cells = table.columns.Select(column => table.CellText(column, row).Trim());
                }
                output.WriteLine("  row " + row + ": " + string.Join(" | ", cells));
            }
        }

        /// <summary>
        /// " name" of the outlet, field or identifier that names the control, else "".
        /// </summary>
        static string Name(object obj, Dictionary<object, string> names)
        {
            var name = names.TryGetValue(obj, out var member) ? member : (obj as NSView)?.Identifier;
            return name == null ? string.Empty : " " + name;
        }

        static string Describe(NSView view, Dictionary<object, string> names)
        {
            var name = Name(view, names);
            switch (view)
            {
                case NSComboBox combo:
                    return "combo" + name + ": " + combo.StringValue;
                case NSTextField field when field.Editable:
                    return "field" + name + ": \"" + field.StringValue + "\"" + (field.StringValue.Length == 0 && field.PlaceholderString != null ? " (" + field.PlaceholderString + ")" : "");
                case NSTextField label:
                    return label.StringValue.Length == 0 ? null : "label" + name + ": " + label.StringValue;
                case NSButton button when button.IsRadio:
                    return "radio" + name + ": " + (button.State == NSCellStateValue.On ? "(*) " : "( ) ") + button.Title;
                case NSButton button:
                    return "button" + name + ": " + button.Title;
                case NSSegmentedControl segmented:
                    return "segments" + name + ": " + string.Join(" ", segmented.labels.Select((l, i) => i == segmented.SelectedSegment ? "[" + l + "]" : l));
                case WebKit.WebView webView:
                    var url = webView.MainFrame.Url;
                    if (url == null)
                        return "page" + name + ": (none)";
                    var title = Regex.Match(File.ReadAllText(url.Path), "<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase).Groups[1].Value.Trim();
                    return "page" + name + ": " + Path.GetRelativePath(NSBundle.MainBundle.ResourcePath, url.Path) + " (" + title + ")";
                default:
                    return view.Describe(name);
            }
        }
    }
}
