// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
    [Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8, KeyTip = 16 }
    public enum BarButtonStyle { Default, DropDown, Check, CheckDropDown }

    public class BarItemImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public Image SmallImage { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
    }
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command of a bar or menu; Caption, image, ItemClick.</summary>
    public class BarItem : Component
    {
        BarItemVisibility visibility;
        bool enabled = true;
        string caption = "";
        public BarManager Manager { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public string Name { get; set; } = "";
        public int Id { get; set; } = -1;
        public string Hint { get; set; } = "";
        public object Tag { get; set; }
        public string Description { get; set; }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Changed(); } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public int ImageIndex { get => ImageOptions.ImageIndex; set => ImageOptions.ImageIndex = value; }
        public SuperToolTip SuperTip { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public int Width { get; set; }
        public bool CausesValidation { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        internal event EventHandler ChangedInternal;
        void Changed() => ChangedInternal?.Invoke(this, EventArgs.Empty);
        public void PerformClick() => OnClick(null);
        internal virtual void OnClick(BarItemLink link)
        {
            var e = new ItemClickEventArgs(this, link);
            ItemPress?.Invoke(this, e);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }
        internal string Text => Caption;
        internal virtual ToolStripItem CreateStripItem(bool inMenu)
        {
            ToolStripItem i = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            Apply(i, inMenu);
            i.Click += (s, e) => OnClick(null);
            ChangedInternal += (s, e) => Apply(i, inMenu);
            return i;
        }
        internal void Apply(ToolStripItem i, bool inMenu)
        {
            i.Text = Caption; i.Enabled = Enabled; i.Visible = Visibility != BarItemVisibility.Never;
            // ImageIndex is never looked up in the manager's Images, and SvgImage is never drawn,
            // so an item given only an index or an SVG image shows no image in this stub;
            // DevExpress draws the image from the Images collection or the SVG.
            i.Image = (inMenu ? ImageOptions.SmallImage ?? ImageOptions.Image : ImageOptions.Image ?? ImageOptions.LargeImage);
            i.ToolTipText = SuperTip?.ToString() ?? Hint;
            // Every item gets ImageAndText whatever its PaintStyle, so PaintStyle changes nothing
            // here; in DevExpress, BarItemPaintStyle.Caption shows the caption without the image.
            i.DisplayStyle = i.Image != null && PaintStyle == BarItemPaintStyle.Standard && !inMenu && !string.IsNullOrEmpty(Caption) ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.ImageAndText;
        }
    }
    public class BarShortcut
    {
        public BarShortcut() { }
        public BarShortcut(Keys key) { Key = key; }
        /// <summary>
        /// key2 is dropped, and Key holds only the first key; DevExpress keeps the second key as
        /// the second half of a two-key shortcut.
        /// </summary>
        public BarShortcut(Keys key1, Keys key2) { Key = key1; }
        public Keys Key { get; }
        public static BarShortcut Empty { get; } = new BarShortcut();
    }
    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public BarButtonItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { ImageIndex = imageIndex; }
        public BarButtonStyle ButtonStyle { get; set; }
        public bool Down { get; set; }
        public bool ActAsDropDown { get; set; }
        public object DropDownControl { get; set; }
        public int GroupIndex { get; set; }
        internal override void OnClick(BarItemLink link)
        {
            // Down flips on its own with no regard to GroupIndex. In DevExpress, check buttons
            // that share a non-zero GroupIndex act as a radio group, so pressing one releases the
            // others.
            if (ButtonStyle == BarButtonStyle.Check || ButtonStyle == BarButtonStyle.CheckDropDown) Down = !Down;
            base.OnClick(link);
            if (ActAsDropDown && DropDownControl is PopupMenu pm) pm.ShowPopup(Cursor.Position);
        }
    }
    public class BarCheckItem : BarItem
    {
        public bool Checked { get; set; }
        public event ItemClickEventHandler CheckedChanged;
        internal override void OnClick(BarItemLink link) { Checked = !Checked; CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, link)); base.OnClick(link); }
    }

    /// <summary>A bar item with a sub-menu of links.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { }
        public BarSubItem(BarManager manager, string caption) { Manager = manager; Caption = caption; manager?.Items.Add(this); }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks => LinksPersistInfo.Links;
        public BarItemLink AddItem(BarItem item) => LinksPersistInfo.AddItem(item);
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        public event EventHandler Popup;
        internal override ToolStripItem CreateStripItem(bool inMenu)
        {
            var i = inMenu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Apply(i, inMenu);
            i.DropDownOpening += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); OnClick(null); i.DropDownItems.Clear(); LinksPersistInfo.Fill(i.DropDownItems); };
            i.DropDownItems.Add(new ToolStripMenuItem(""));
            ChangedInternal += (s, e) => Apply(i, inMenu);
            return i;
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public bool Visible { get; set; } = true;
        public string Caption { get => Item.Caption; set => Item.Caption = value; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public int Width { get; set; }
    }
    public class BarItemLinkCollection : System.Collections.ObjectModel.Collection<BarItemLink>
    {
        public BarItemLink Add(BarItem item) { var l = new BarItemLink(item, false); Add(l); return l; }
        public BarItemLink Add(BarItem item, bool beginGroup) { var l = new BarItemLink(item, beginGroup); Add(l); return l; }
    }
    /// <summary>A link to an item as the designers persist it.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) { Item = item; PaintStyle = paintStyle; UserDefine = userDefine; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, bool beginGroup, BarItemPaintStyle paintStyle) { Item = item; BeginGroup = beginGroup; PaintStyle = paintStyle; UserDefine = userDefine; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool visibleCustom, int width, Image glyph, BarItemPaintStyle paintStyle)
        { Item = item; BeginGroup = beginGroup; PaintStyle = paintStyle; UserDefine = userDefine; Width = width; Caption = caption; Visible = visible; }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool visibleCustom, int width, Image glyph, BarItemPaintStyle paintStyle, string keyTip, string dropDownKeyTip)
            : this(userDefine, item, caption, beginGroup, visible, visibleCustom, width, glyph, paintStyle) { }
        public BarItem Item { get; }
        public bool BeginGroup { get; }
        public bool Visible { get; } = true;
        public string Caption { get; }
        public int Width { get; }
        public BarItemPaintStyle PaintStyle { get; }
        public BarLinkUserDefines UserDefine { get; }
    }
    public class LinksInfo : System.Collections.ObjectModel.Collection<LinkPersistInfo>
    {
        internal readonly BarItemLinkCollection Links = new BarItemLinkCollection();
        public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); Links.Add(new BarItemLink(item.Item, item.BeginGroup) { Visible = item.Visible, PaintStyle = item.PaintStyle, Width = item.Width }); }
        internal BarItemLink AddItem(BarItem item) { var l = Links.Add(item); return l; }
        internal void Fill(ToolStripItemCollection items, bool inMenu = true)
        {
            foreach (var l in Links)
            {
                if (!l.Visible || l.Item == null) continue;
                if (l.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(l.Item.CreateStripItem(inMenu));
            }
        }
    }

    public class BarOptions
    {
        public bool UseWholeRow { get; set; }
        public bool MultiLine { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;
    }
    /// <summary>A tool bar: shown as a ToolStrip in the dock control of its DockStyle.</summary>
    public class Bar
    {
        public Bar() { }
        public Bar(BarManager manager) { Manager = manager; }
        public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }
        public BarManager Manager { get; set; }
        public string BarName { get; set; } = "";
        public string Text { get; set; } = "";
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
        public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
        public bool Visible { get; set; } = true;
        public DefaultBoolean HideWhenMerging { get; set; }
        public BarOptions OptionsBar { get; } = new BarOptions();
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks => LinksPersistInfo.Links;
        public BarItemLink AddItem(BarItem item) => LinksPersistInfo.AddItem(item);
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        internal ToolStrip Strip;
        internal ToolStrip Build()
        {
            var s = DockStyle == BarDockStyle.Bottom ? new StatusStrip() : (ToolStrip)new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            s.Dock = System.Windows.Forms.DockStyle.Fill;
            LinksPersistInfo.Fill(s.Items, false);
            Strip = s;
            return s;
        }
    }
    public class Bars : System.Collections.ObjectModel.Collection<Bar>
    {
        public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
        public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
    }
    public class BarItems : System.Collections.ObjectModel.Collection<BarItem>
    {
        readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BarItem item) { if (Contains(item)) return; item.Manager = item.Manager ?? manager; base.InsertItem(index, item); }
        public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }
    public class BarDockControls : System.Collections.ObjectModel.Collection<BarDockControl>
    {
        public void AddRange(BarDockControl[] items) { foreach (var i in items) Add(i); }
    }

    /// <summary>Holds the bars, items and dock controls of a form; lays the bars out when initialised.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }
        public Control Form { get; set; }
        public Bars Bars { get; } = new Bars();
        public BarItems Items { get; }
        public BarDockControls DockControls { get; } = new BarDockControls();
        public int MaxItemId { get; set; }
        public Bar StatusBar { get; set; }
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public bool AllowQuickCustomization { get; set; } = true;
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public ToolTipController ToolTipController { get; set; }
        public Docking.DockManager DockManager { get; set; }
        public Controller Controller { get; set; }
        public event ItemClickEventHandler ItemClick;
        public event ItemClickEventHandler ItemPress;
        internal void RaiseItemClick(ItemClickEventArgs e) { ItemPress?.Invoke(this, e); ItemClick?.Invoke(this, e); }
        public void BeginInit() { }
        public void EndInit() => Layout();
        public void BeginUpdate() { }
        public void EndUpdate() => Layout();
        public void ForceInitialize() => Layout();
        void Layout()
        {
            foreach (var b in Bars)
            {
                // A bar whose Strip exists is skipped, so each bar is built once: links added or
                // removed after the first layout never reach its ToolStrip. DockRow, DockCol and
                // floating are not honoured either. DevExpress updates bars as their links change.
                if (!b.Visible || b.Strip != null) continue;
                var dock = DockControls.FirstOrDefault(d => d.Dock == (b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : b.DockStyle == BarDockStyle.Left ? DockStyle.Left : b.DockStyle == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top));
                if (dock == null) continue;
                var s = b.Build();
                dock.Controls.Add(s);
                if (dock.Dock == DockStyle.Top || dock.Dock == DockStyle.Bottom) dock.Height = Math.Max(dock.Height, s.PreferredSize.Height);
                else dock.Width = Math.Max(dock.Width, s.PreferredSize.Width);
            }
        }
    }
    public class Controller : Component { public Controller() { } public Controller(IContainer c) { c?.Add(this); } }

    /// <summary>An edge of the form the bars dock in.</summary>
    public class BarDockControl : Controls.CustomControl
    {
        public BarDockControl() { Size = Size.Empty; }
    }

    /// <summary>A context menu of bar items; ShowPopup shows it as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        ContextMenuStrip strip;
        public PopupMenu() { }
        public void BeginInit() { }
        public void EndInit() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public PopupMenu(BarManager manager) { Manager = manager; }
        public BarManager Manager { get; set; }
        public string Name { get; set; } = "";
        public DefaultBoolean DrawMenuSideStrip { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }
        public bool ShowCaption { get; set; }
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
        public BarItemLinkCollection ItemLinks => LinksPersistInfo.Links;
        public BarItemLink AddItem(BarItem item) => LinksPersistInfo.AddItem(item);
        public void AddItems(BarItem[] items) { foreach (var i in items) AddItem(i); }
        public bool Visible => strip != null && strip.Visible;
        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public void ShowPopup(Point screenPoint)
        {
            var e = new CancelEventArgs();
            BeforePopup?.Invoke(this, e);
            if (e.Cancel) return;
            strip = new ContextMenuStrip();
            LinksPersistInfo.Fill(strip.Items);
            strip.Closed += (s, a) => CloseUp?.Invoke(this, EventArgs.Empty);
            Popup?.Invoke(this, EventArgs.Empty);
            strip.Show(screenPoint);
        }
        public void ShowPopup(BarManager manager, Point screenPoint) => ShowPopup(screenPoint);
        public void HidePopup() => strip?.Close();
    }
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText, LargeImagesTextDescription }
}

namespace DevExpress.XtraBars.Controls
{
    /// <summary>Base of the bar dock controls.</summary>
    public class CustomControl : Control
    {
        public XtraBars.BarManager Manager { get; set; }
    }
}

namespace DevExpress.XtraBars.Docking
{
    public enum DockVisibility { Visible, Hidden, AutoHide }
    public class DockManager : Component
    {
        public DockManager() { }
        public DockManager(IContainer c) { c?.Add(this); }
        public ContainerControl Form { get; set; }
    }
    public class DockPanel : Panel
    {
        /// <summary>
        /// AutoHide is taken as shown and is never read back. DevExpress collapses an AutoHide
        /// panel to a tab on the form's edge.
        /// </summary>
        public DockVisibility Visibility { get => Visible ? DockVisibility.Visible : DockVisibility.Hidden; set => Visible = value != DockVisibility.Hidden; }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public class RibbonPageGroup : Component { public string Text { get; set; } public bool Visible { get; set; } = true; public string Name { get; set; } }
    public class RibbonPage : Component
    {
        public string Text { get; set; }
        public bool Visible { get; set; } = true;
        public string Name { get; set; }
        public List<RibbonPageGroup> Groups { get; } = new List<RibbonPageGroup>();
    }
    /// <summary>A drop-down gallery: held, shown as a popup menu of its items.</summary>
    public class GalleryDropDown : PopupMenu
    {
        public GalleryDropDown() { }
        public GalleryDropDown(IContainer container) : base(container) { }
    }
}
