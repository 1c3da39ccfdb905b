// Stand-in for the macOS API (Xamarin.Mac), written from the project's calls: the AppKit objects
// the program uses. Views keep their state and hierarchy, controls send their actions to their
// targets, tables ask their data source and delegate; drawing calls keep their values and draw
// nothing. NibLoader.cs reads the nibs, Screen.cs is the keyboard, mouse and display.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CoreAnimation;
using CoreGraphics;
using Foundation;
using ObjCRuntime;

namespace AppKit
{
    public class NSResponder : NSObject
    {
        public NSResponder()
        {
        }

        public NSResponder(IntPtr handle) : base(handle)
        {
        }

        public NSResponder(NSCoder coder) : base(coder)
        {
        }

        public virtual void MouseDown(NSEvent theEvent)
        {
        }

        public virtual void MouseMoved(NSEvent theEvent)
        {
        }

        public virtual void MouseDragged(NSEvent theEvent)
        {
        }

        public virtual void MouseEntered(NSEvent theEvent)
        {
        }
    }

    public class NSApplicationDelegate : NSObject
    {
        public virtual void DidFinishLaunching(NSNotification notification)
        {
        }
    }

    public class NSApplication : NSResponder
    {
        internal readonly List<NSWindow> windows = new List<NSWindow>();

        NSApplication()
        {
        }

        public static NSApplication SharedApplication { get; } = new NSApplication();

        public NSApplicationDelegate Delegate { get; set; }

        public NSWindow[] Windows => windows.ToArray();

        internal NSWindow KeyWindow { get; set; }

        public static void Init()
        {
        }

        /// <summary>
        /// Loads the main nib that Info.plist names, tells the delegate that launching finished,
        /// then runs the input loop until end of input or quit.
        /// </summary>
        public static void Main(string[] args)
        {
            var nibName = NSBundle.MainBundle.ObjectForInfoDictionary("NSMainNibFile").ToString();
            NibLoader.Load(nibName, SharedApplication);
            SharedApplication.Delegate?.DidFinishLaunching(new NSNotification("NSApplicationDidFinishLaunchingNotification", SharedApplication));
            Screen.Run(Console.In, Console.Out);
        }
    }

    public class NSView : NSResponder
    {
        readonly List<NSView> subviews = new List<NSView>();

        public NSView()
        {
        }

        public NSView(IntPtr handle) : base(handle)
        {
        }

        public NSView(NSCoder coder) : base(coder)
        {
        }

        public NSView(CGRect frameRect)
        {
            Frame = frameRect;
        }

        public CGRect Frame { get; set; }

        /// <summary>
        /// Bounds here is always the frame's size at origin zero and cannot be set, while AppKit
        /// lets bounds differ from the frame.
        /// </summary>
        public CGRect Bounds => new CGRect(0, 0, Frame.Width, Frame.Height);

        public NSView[] Subviews => subviews.ToArray();

        public NSView Superview { get; private set; }

        public bool Hidden { get; set; }

        public bool WantsLayer { get; set; }

        public CALayer Layer { get; set; }

        public string Identifier { get; set; }

        /// <summary>
        /// The controller whose nib made this view its root view.
        /// </summary>
        internal NSViewController ViewController { get; set; }

        public NSScrollView EnclosingScrollView
        {
            get
            {
                for (var view = Superview; view != null; view = view.Superview)
                    if (view is NSScrollView scrollView)
                        return scrollView;
                return null;
            }
        }

        public void AddSubview(NSView aView)
        {
            aView.RemoveFromSuperview();
            subviews.Add(aView);
            aView.Superview = this;
        }

        public void RemoveFromSuperview()
        {
            Superview?.subviews.Remove(this);
            Superview = null;
        }

        public virtual void DrawRect(CGRect dirtyRect)
        {
        }

        /// <summary>
        /// This does nothing in the stub, whereas AppKit marks the rectangle so that DrawRect is
        /// called for it later.
        /// </summary>
        public void SetNeedsDisplayInRect(CGRect invalidRect)
        {
        }

        public void RegisterForDraggedTypes(string[] newTypes)
        {
        }

        public void UnregisterDraggedTypes()
        {
        }

        public virtual NSDragOperation DraggingEntered(NSDraggingInfo sender)
        {
            return NSDragOperation.None;
        }

        public virtual bool PerformDragOperation(NSDraggingInfo sender)
        {
            return false;
        }

        /// <summary>
        /// What the screen shows of a view of another kit (a plot view); null shows nothing.
        /// </summary>
        internal virtual string Describe(string name)
        {
            return null;
        }

        /// <summary>
        /// Converts a point in window coordinates (aView null) or in aView into this view.
        /// </summary>
        public CGPoint ConvertPointFromView(CGPoint aPoint, NSView aView)
        {
            // Only frame origins are summed up the superview chain; AppKit also applies flipped
            // views, bounds origins and scroll offsets, which are ignored here.
            var from = aView?.OriginInWindow() ?? new CGPoint(0, 0);
            var to = OriginInWindow();
            return new CGPoint(aPoint.X + from.X - to.X, aPoint.Y + from.Y - to.Y);
        }

        CGPoint OriginInWindow()
        {
            nfloat x = 0, y = 0;
            for (var view = this; view != null; view = view.Superview)
            {
                x += view.Frame.X;
                y += view.Frame.Y;
            }
            return new CGPoint(x, y);
        }
    }

    public class NSCell : NSObject
    {
        public NSCell()
        {
        }

        public NSCell(IntPtr handle) : base(handle)
        {
        }

        public string StringValue { get; set; } = string.Empty;

        public NSLineBreakMode LineBreakMode { get; set; }

        public virtual void DrawWithFrame(CGRect cellFrame, NSView inView)
        {
        }
    }

    public class NSTextFieldCell : NSCell
    {
        public NSTextFieldCell()
        {
        }

        public NSTextFieldCell(IntPtr handle) : base(handle)
        {
        }

        public NSColor BackgroundColor { get; set; }

        public bool DrawsBackground { get; set; }

        public NSColor TextColor { get; set; }

        public NSFont Font { get; set; }
    }

    public class NSTableHeaderCell : NSTextFieldCell
    {
        public NSTableHeaderCell()
        {
        }

        public NSTableHeaderCell(IntPtr handle) : base(handle)
        {
        }
    }

    public class NSControl : NSView
    {
        string stringValue = string.Empty;

        public NSControl(IntPtr handle) : base(handle)
        {
        }

        public NSControl(CGRect frameRect) : base(frameRect)
        {
        }

        public NSObject Target { get; set; }

        public Selector Action { get; set; }

        /// <summary>
        /// This cell is a separate object whose StringValue is not linked to the control's, while
        /// in AppKit the control's cell holds its value.
        /// </summary>
        public NSCell Cell { get; } = new NSCell();

        public NSFont Font { get; set; }

        public NSTextAlignment Alignment { get; set; }

        public virtual string StringValue
        {
            get { return stringValue; }
            set { stringValue = value ?? string.Empty; }
        }

        public NSAttributedString AttributedStringValue
        {
            // Attributes are lost both ways: the getter wraps the plain StringValue and the setter
            // keeps only the text, unlike AppKit.
            get { return new NSAttributedString(StringValue); }
            set { StringValue = value?.Value; }
        }

        /// <summary>
        /// Reads the leading number of the text, as Cocoa does: "12 kg" gives 12, "abc" gives 0.
        /// </summary>
        public double DoubleValue
        {
            get
            {
                var match = System.Text.RegularExpressions.Regex.Match(StringValue, @"^\s*[-+]?(\d+\.?\d*|\.\d+)([eE][-+]?\d+)?");
                return match.Success ? double.Parse(match.Value, CultureInfo.InvariantCulture) : 0;
            }
            set { StringValue = value.ToString(CultureInfo.InvariantCulture); }
        }

        public int IntValue
        {
            get { return (int)System.Math.Truncate(DoubleValue); }
            set { StringValue = value.ToString(CultureInfo.InvariantCulture); }
        }

        internal void SendAction()
        {
            if (Action != null)
                Messaging.Send(Target, Action.Name, this);
        }
    }

    public class NSTextField : NSControl
    {
        public NSTextField(IntPtr handle) : base(handle)
        {
        }

        public NSTextField(CGRect frameRect) : base(frameRect)
        {
            Editable = Selectable = Bordered = DrawsBackground = true;
        }

        public bool Editable { get; set; }

        public bool Selectable { get; set; }

        public bool Bordered { get; set; }

        public bool DrawsBackground { get; set; }

        public NSColor TextColor { get; set; }

        public string PlaceholderString { get; set; }

        public NSObject WeakDelegate { get; set; }

        /// <summary>
        /// Input replaced the text: the delegate hears controlTextDidChange:.
        /// </summary>
        internal void TextDidChange()
        {
            Messaging.Send(WeakDelegate, "controlTextDidChange:", new NSNotification("NSControlTextDidChangeNotification", this));
        }
    }

    public class NSComboBox : NSTextField
    {
        readonly List<NSObject> items = new List<NSObject>();
        nint selectedIndex = -1;

        public NSComboBox(IntPtr handle) : base(handle)
        {
        }

        public void RemoveAll()
        {
            items.Clear();
            selectedIndex = -1;
        }

        public void Add(NSObject @object)
        {
            items.Add(@object);
        }

        public void SelectItem(nint itemIndex)
        {
            selectedIndex = itemIndex >= 0 && itemIndex < items.Count ? itemIndex : -1;
            if (selectedIndex >= 0)
                StringValue = items[(int)selectedIndex].ToString();
        }

        public NSObject SelectedValue => selectedIndex >= 0 ? items[(int)selectedIndex] : null;
    }

    public class NSButton : NSControl
    {
        public NSButton(IntPtr handle) : base(handle)
        {
        }

        public NSButton(CGRect frameRect) : base(frameRect)
        {
        }

        public string Title { get; set; } = string.Empty;

        public NSCellStateValue State { get; set; }

        public NSImage Image { get; set; }

        public NSCellImagePosition ImagePosition { get; set; }

        public bool Bordered { get; set; }

        public NSFocusRingType FocusRingType { get; set; }

        internal bool IsRadio { get; set; }

        /// <summary>
        /// A radio button turns on when pressed; then the action goes to the target.
        /// </summary>
        internal void PerformClick()
        {
            // Only radio buttons change state here. A checkbox keeps its state, and other radio
            // buttons sharing the superview and action are not turned off, both of which AppKit
            // does.
            if (IsRadio)
                State = NSCellStateValue.On;
            SendAction();
        }
    }

    public class NSImage : NSObject
    {
        /// <summary>
        /// The file is never read in this stub, whereas AppKit loads the image from it.
        /// </summary>
        public NSImage(string fileName)
        {
        }
    }

    public class NSImageView : NSControl
    {
        public NSImageView(CGRect frameRect) : base(frameRect)
        {
        }

        public NSImage Image { get; set; }
    }

    public class NSSegmentedControl : NSControl
    {
        internal readonly List<string> labels = new List<string>();

        public NSSegmentedControl(IntPtr handle) : base(handle)
        {
        }

        public nint SelectedSegment { get; set; } = -1;

        public nint SegmentCount => labels.Count;

        public void SetLabel(string label, nint segment)
        {
            labels[(int)segment] = label;
        }

        public string GetLabel(nint segment)
        {
            return labels[(int)segment];
        }
    }

    public class NSStepper : NSControl
    {
        public NSStepper(IntPtr handle) : base(handle)
        {
        }

        public double MaxValue { get; set; } = 59;
    }

    public class NSCollectionView : NSView
    {
    }

    public class NSScrollView : NSView
    {
        public NSScrollView(IntPtr handle) : base(handle)
        {
        }

        public bool HasVerticalScroller { get; set; }
    }

    public class NSTableHeaderView : NSView
    {
    }

    public class NSTableColumn : NSObject
    {
        public NSTableColumn(IntPtr handle) : base(handle)
        {
        }

        public string Identifier { get; set; }

        public NSTableHeaderCell HeaderCell { get; set; } = new NSTableHeaderCell();

        public nfloat Width { get; set; }
    }

    public class NSTableCellView : NSView
    {
        public NSTableCellView(IntPtr handle) : base(handle)
        {
        }

        public NSTableCellView(NSCoder coder) : base(coder)
        {
        }

        public NSTextField TextField { get; set; }
    }

    /// <summary>
    /// A cell-based table shows its data source's object values; a view-based table shows the
    /// cell views its delegate makes. Rows are asked for again after ReloadData.
    /// </summary>
    public class NSTableView : NSControl
    {
        internal readonly List<NSTableColumn> columns = new List<NSTableColumn>();
        internal readonly Dictionary<string, Func<NSObject, NSView>> prototypes = new Dictionary<string, Func<NSObject, NSView>>();
        List<NSView[]> rowViews;

        public NSTableView(IntPtr handle) : base(handle)
        {
        }

        public NSObject WeakDelegate { get; set; }

        public NSObject WeakDataSource { get; set; }

        public NSTableViewSelectionHighlightStyle SelectionHighlightStyle { get; set; }

        public NSTableHeaderView HeaderView { get; } = new NSTableHeaderView();

        public void ReloadData()
        {
            rowViews = null;
        }

        public NSTableColumn FindTableColumn(NSString identifier)
        {
            return columns.FirstOrDefault(column => column.Identifier == identifier);
        }

        /// <summary>
        /// Makes a new view from the prototype cell view with this identifier in the table's nib.
        /// </summary>
        public NSView MakeView(string identifier, NSObject owner)
        {
            return prototypes.TryGetValue(identifier, out var make) ? make(owner) : null;
        }

        public NSIndexSet GetColumnIndexesInRect(CGRect rect)
        {
            // The rect is ignored and every column index is returned, while AppKit gives only the
            // columns that intersect it.
            return new NSIndexSet(Enumerable.Range(0, columns.Count).Select(i => (nuint)i));
        }

        public CGRect RectForColumn(nint column)
        {
            nfloat x = 0;
            for (var i = 0; i < column; i++)
                x += columns[i].Width;
            return new CGRect(x, 0, columns[(int)column].Width, Frame.Height);
        }

        public virtual void DrawGrid(CGRect clipRect)
        {
        }

        internal int RowCount => (int)(nint)(Messaging.Send(WeakDataSource, "numberOfRowsInTableView:", this) ?? (nint)0);

        internal bool IsViewBased => Messaging.RespondsTo(WeakDelegate, "tableView:viewForTableColumn:row:");

        /// <summary>
        /// The views of each row, one a column: asked of the delegate once after each reload.
        /// </summary>
        internal List<NSView[]> RowViews
        {
            get
            {
                if (rowViews == null)
                {
                    rowViews = new List<NSView[]>();
                    for (nint row = 0, count = RowCount; row < count; row++)
                        rowViews.Add(columns.Select(column => (NSView)Messaging.Send(WeakDelegate, "tableView:viewForTableColumn:row:", this, column, row)).ToArray());
                }
                return rowViews;
            }
        }

        /// <summary>
        /// The text of a cell-based row's cell: the object value, which the delegate sees in the
        /// cell before it is shown.
        /// </summary>
        internal string CellText(NSTableColumn column, nint row)
        {
            var cell = new NSTextFieldCell { StringValue = Messaging.Send(WeakDataSource, "tableView:objectValueForTableColumn:row:", this, column, row)?.ToString() ?? string.Empty };
            Messaging.Send(WeakDelegate, "tableView:willDisplayCell:forTableColumn:row:", this, cell, column, row);
            return cell.StringValue;
        }
    }

    public class NSWindow : NSResponder
    {
        public NSWindow(IntPtr handle) : base(handle)
        {
            NSApplication.SharedApplication.windows.Add(this);
        }

        public NSWindow(NSCoder coder) : base(coder)
        {
            NSApplication.SharedApplication.windows.Add(this);
        }

        public string Title { get; set; } = string.Empty;

        public NSToolbar Toolbar { get; set; }

        public NSView ContentView { get; set; }

        public NSWindowController WindowController { get; internal set; }

        /// <summary>
        /// Always the origin in this stub, whereas AppKit gives the current mouse position in
        /// window coordinates.
        /// </summary>
        public CGPoint MouseLocationOutsideOfEventStream => new CGPoint(0, 0);

        public void MakeKeyAndOrderFront(NSObject sender)
        {
            NSApplication.SharedApplication.KeyWindow = this;
        }
    }

    public class NSWindowController : NSResponder
    {
        readonly string windowNibName;
        NSWindow window;
        bool loading;

        public NSWindowController(IntPtr handle) : base(handle)
        {
        }

        public NSWindowController(NSCoder coder) : base(coder)
        {
        }

        public NSWindowController(string windowNibName)
        {
            this.windowNibName = windowNibName;
        }

        /// <summary>
        /// The window nib is loaded, with this controller as its owner, the first time Window is
        /// read.
        /// </summary>
        public NSWindow Window
        {
            get
            {
                if (window == null && windowNibName != null && !loading)
                {
                    loading = true;
                    NibLoader.Load(windowNibName, this);
                }
                return window;
            }
            set
            {
                window = value;
                if (window != null)
                    window.WindowController = this;
            }
        }
    }

    public class NSViewController : NSResponder
    {
        readonly string nibName;
        NSView view;
        bool loading;

        public NSViewController(IntPtr handle) : base(handle)
        {
        }

        public NSViewController(NSCoder coder) : base(coder)
        {
        }

        public NSViewController(string nibNameOrNull, NSBundle nibBundleOrNull)
        {
            // The bundle argument is dropped here, whereas AppKit looks for the nib in that
            // bundle.
            nibName = nibNameOrNull;
        }

        /// <summary>
        /// The nib is loaded, with this controller as its owner, the first time View is read.
        /// </summary>
        public NSView View
        {
            get
            {
                if (view == null && nibName != null && !loading)
                {
                    loading = true;
                    NibLoader.Load(nibName, this);
                }
                return view;
            }
            set
            {
                view = value;
                if (view != null)
                    view.ViewController = this;
            }
        }
    }

    public class NSMenu : NSObject
    {
        internal readonly List<NSMenuItem> items = new List<NSMenuItem>();

        public NSMenu(string aTitle)
        {
            Title = aTitle;
        }

        public string Title { get; }

        public void InsertItem(NSMenuItem newItem, nint index)
        {
            items.Insert((int)index, newItem);
        }

        /// <summary>
        /// Shows the items; the next "menu TITLE" input picks one.
        /// </summary>
        public bool PopUpMenu(NSMenuItem item, CGPoint location, NSView view)
        {
            // This returns at once and always gives true, ignoring item, location and view.
            // AppKit's pop-up instead tracks the menu before returning and reports whether an item
            // was chosen.
            Screen.PopUp(this);
            return true;
        }
    }

    public class NSMenuItem : NSObject
    {
        readonly EventHandler handler;

        public NSMenuItem(string title, EventHandler handler)
        {
            Title = title;
            this.handler = handler;
        }

        public string Title { get; }

        internal void Activate()
        {
            handler?.Invoke(this, EventArgs.Empty);
        }
    }

    public class NSToolbar : NSObject
    {
        internal readonly List<NSToolbarItem> items = new List<NSToolbarItem>();

        public NSToolbar(IntPtr handle) : base(handle)
        {
        }

        public NSToolbarItem[] Items => items.ToArray();

        public string SelectedItemIdentifier { get; set; }
    }

    public class NSToolbarItem : NSObject
    {
        public NSToolbarItem(IntPtr handle) : base(handle)
        {
        }

        public string Identifier { get; set; }

        public string Label { get; set; } = string.Empty;

        public NSObject Target { get; set; }

        public Selector Action { get; set; }

        internal void Press()
        {
            if (Action != null)
                Messaging.Send(Target, Action.Name, this);
        }
    }

    public enum NSPanelButtonType
    {
        Cancel = 0,
        Ok = 1
    }

    /// <summary>
    /// Shows a prompt and takes the next input line as the chosen path; an empty line cancels.
    /// </summary>
    public class NSSavePanel : NSObject
    {
        public string[] AllowedFileTypes { get; set; }

        public string NameFieldStringValue { get; set; }

        public NSUrl Url { get; private set; }

        protected virtual string Kind => "save";

        public nint RunModal()
        {
            var path = Screen.Ask(string.Format("{0} panel ({1}{2}):", Kind, NameFieldStringValue == null ? "" : NameFieldStringValue + "; ", string.Join(", ", AllowedFileTypes ?? new string[0])));
            if (string.IsNullOrEmpty(path))
                return (nint)NSPanelButtonType.Cancel;
            if (Kind == "save" && AllowedFileTypes != null && AllowedFileTypes.Length > 0 && !AllowedFileTypes.Contains(Path.GetExtension(path).TrimStart('.')))
                path += "." + AllowedFileTypes[0];
            Url = NSUrl.FromFilename(path);
            return (nint)NSPanelButtonType.Ok;
        }
    }

    public class NSOpenPanel : NSSavePanel
    {
        /// <summary>
        /// This class never reads CanChooseFiles, CanChooseDirectories or AllowsMultipleSelection,
        /// and an open panel takes any typed path, even one not in AllowedFileTypes; AppKit's panel
        /// restricts the choice by these settings.
        /// </summary>
        public bool CanChooseDirectories { get; set; }

        public bool CanChooseFiles { get; set; }

        public bool AllowsMultipleSelection { get; set; }

        protected override string Kind => "open";
    }

    public class NSPasteboard : NSObject
    {
        readonly Dictionary<string, NSObject> propertyLists = new Dictionary<string, NSObject>();

        public static string NSFilenamesType => "NSFilenamesPboardType";

        internal void SetPropertyListForType(NSObject plist, string type)
        {
            propertyLists[type] = plist;
        }

        public NSObject GetPropertyListForType(string dataType)
        {
            return propertyLists.TryGetValue(dataType, out var plist) ? plist : null;
        }
    }

    public class NSDraggingInfo : NSObject
    {
        internal NSDraggingInfo(NSPasteboard pasteboard)
        {
            DraggingPasteboard = pasteboard;
        }

        public NSPasteboard DraggingPasteboard { get; }
    }

    [Flags]
    public enum NSDragOperation
    {
        None = 0,
        Copy = 1
    }

    public enum NSEventType
    {
    }

    [Flags]
    public enum NSEventModifierMask
    {
        None = 0
    }

    public class NSGraphicsContext : NSObject
    {
    }

    public class NSEvent : NSObject
    {
        public NSEventType Type { get; private set; }

        public CGPoint LocationInWindow { get; private set; }

        public NSEventModifierMask ModifierFlags { get; private set; }

        public double Timestamp { get; private set; }

        public nint WindowNumber { get; private set; }

        public NSGraphicsContext Context { get; private set; }

        public nint EventNumber { get; private set; }

        public nint ClickCount { get; private set; }

        public float Pressure { get; private set; }

        public nint TrackingNumber { get; private set; }

        public IntPtr UserData { get; private set; }

        public static NSEvent MouseEvent(NSEventType type, CGPoint location, NSEventModifierMask flags, double time, nint wNum, NSGraphicsContext context, nint eNum, nint cNum, float pressure)
        {
            return new NSEvent { Type = type, LocationInWindow = location, ModifierFlags = flags, Timestamp = time, WindowNumber = wNum, Context = context, EventNumber = eNum, ClickCount = cNum, Pressure = pressure };
        }

        public static NSEvent EnterExitEvent(NSEventType type, CGPoint location, NSEventModifierMask flags, double time, nint wNum, NSGraphicsContext context, nint eNum, nint tNum, IntPtr data)
        {
            return new NSEvent { Type = type, LocationInWindow = location, ModifierFlags = flags, Timestamp = time, WindowNumber = wNum, Context = context, EventNumber = eNum, TrackingNumber = tNum, UserData = data };
        }
    }

    public class NSColor : NSObject
    {
        public static NSColor FromSrgb(nfloat red, nfloat green, nfloat blue, nfloat alpha)
        {
            // The components are dropped, so every color made here is an empty NSColor and colors
            // cannot be told apart, unlike AppKit.
            return new NSColor();
        }

        public static NSColor LightGray { get; } = new NSColor();

        public static NSColor White { get; } = new NSColor();

        public static NSColor Black { get; } = new NSColor();

        public void Set()
        {
        }
    }

    public class NSFont : NSObject
    {
        public static nfloat SystemFontSize => 13;

        public static NSFont FromFontName(string fontName, nfloat fontSize)
        {
            // This never gives null, even for an unknown name, where AppKit gives null; the name
            // and size are dropped.
            return new NSFont();
        }

        public static NSFont SystemFontOfSize(nfloat fontSize)
        {
            return new NSFont();
        }

        public static NSFont BoldSystemFontOfSize(nfloat size)
        {
            return new NSFont();
        }
    }

    public class NSStringAttributes
    {
        public NSColor ForegroundColor { get; set; }

        public NSFont Font { get; set; }
    }

    public class NSBezierPath : NSObject
    {
        public static NSBezierPath FromRect(CGRect rect)
        {
            return new NSBezierPath();
        }

        public static NSBezierPath FromRoundedRect(CGRect rect, nfloat xRadius, nfloat yRadius)
        {
            return new NSBezierPath();
        }

        public nfloat LineWidth { get; set; }

        public void SetLineDash(nfloat[] pattern, nfloat phase)
        {
        }

        public void Stroke()
        {
        }

        public void Fill()
        {
        }
    }

    public enum NSTextAlignment
    {
        Center = 2
    }

    public enum NSLineBreakMode
    {
        CharWrapping = 1
    }

    public enum NSCellImagePosition
    {
        ImageOnly = 1
    }

    public enum NSFocusRingType
    {
        None = 1
    }

    public enum NSCellStateValue
    {
        Off = 0,
        On = 1
    }

    public enum NSTableViewSelectionHighlightStyle
    {
        None = -1
    }
}
