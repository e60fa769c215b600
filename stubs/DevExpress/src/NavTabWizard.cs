// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, LargeIconsList, SmallIconsList, ControlContainer }
    public enum NavPaneState { Expanded, Collapsed }
    public class NavBarHitInfo
    {
        public Point HitPoint { get; set; }
        public NavBarItemLink Link { get; set; }
        public NavBarGroup Group { get; set; }
        public bool InLink => Link != null;
    }

    /// <summary>
    /// SmallImageIndex, LargeImageIndex, SvgImage and SvgImageSize are only stored in this stub,
    /// and of these options only SmallImage is ever drawn. DevExpress also draws indexed images
    /// from the bar's image lists and SVG images.
    /// </summary>
    public class NavBarImageOptions { public Image SmallImage { get; set; } public Image LargeImage { get; set; } public int SmallImageIndex { get; set; } = -1; public int LargeImageIndex { get; set; } = -1; public Utils.Svg.SvgImage SvgImage { get; set; } public Size SvgImageSize { get; set; } }

    /// <summary>An item of the nav bar; a click on one of its links raises LinkClicked.</summary>
    public class NavBarItem : Component
    {
        string caption = "";
        bool visible = true, enabled = true;
        public NavBarItem() { }
        public NavBarItem(string caption) { this.caption = caption; }
        public string Caption { get => caption; set { caption = value ?? ""; NavBar?.Rebuild(); } }
        public string Name { get; set; } = "";
        public string Hint { get; set; } = "";
        public object Tag { get; set; }
        public bool Visible { get => visible; set { visible = value; NavBar?.Rebuild(); } }
        public bool Enabled { get => enabled; set { enabled = value; NavBar?.Rebuild(); } }
        /// <summary>
        /// CanDrag is only stored in this stub, so links cannot be dragged. In DevExpress a link
        /// whose item allows dragging can be dragged within the bar.
        /// </summary>
        public bool CanDrag { get; set; }
        public Image SmallImage { get => ImageOptions.SmallImage; set => ImageOptions.SmallImage = value; }
        public Image LargeImage { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }
        public int SmallImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public NavBarImageOptions ImageOptions { get; } = new NavBarImageOptions();
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTracked { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public NavBarControl NavBar { get; internal set; }
        public List<NavBarItemLink> Links { get; } = new List<NavBarItemLink>();
        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarLinkEventHandler LinkPressed;
        internal void RaiseClicked(NavBarItemLink link) { var e = new NavBarLinkEventArgs(link); LinkPressed?.Invoke(this, e); LinkClicked?.Invoke(this, e); }
    }
    public class NavBarSeparatorItem : NavBarItem { public Size LargeImageSize { get; set; } public Size SmallImageSize { get; set; } }
    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; item?.Links.Add(this); }
        public NavBarItem Item { get; }
        public NavBarGroup Group { get; internal set; }
        public Image GetImage() => Item?.ImageOptions.SmallImage ?? Item?.ImageOptions.LargeImage;
        public string Caption => Item?.Caption;
        public bool Visible { get; set; } = true;
        public bool Enabled => Item?.Enabled ?? false;
        public NavBarControl NavBar => Group?.NavBar;
        public void PerformClick() { if (NavBar != null) NavBar.ActiveGroup = Group; Item?.RaiseClicked(this); Group?.NavBar?.RaiseLinkClicked(this); Group?.RaiseItemChanged(Item); }
    }
    public class NavLinkCollection : System.Collections.ObjectModel.Collection<NavBarItemLink>
    {
        readonly NavBarGroup group;
        internal NavLinkCollection(NavBarGroup group) { this.group = group; }
        public void AddRange(NavBarItemLink[] links) { foreach (var l in links) Add(l); }
        public NavBarItemLink Add(NavBarItem item) { var l = new NavBarItemLink(item); Add(l); return l; }
        public NavBarItemLink AddItem() { var i = new NavBarItem(); group.NavBar?.Items.Add(i); return Add(i); }
        protected override void InsertItem(int index, NavBarItemLink item) { item.Group = group; base.InsertItem(index, item); group.NavBar?.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); group.NavBar?.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); group.NavBar?.Rebuild(); }
    }
    /// <summary>A group of links with a header that expands or collapses it.</summary>
    public class NavBarGroup : Component
    {
        string caption = "";
        bool expanded, visible = true;
        public NavBarGroup() { ItemLinks = new NavLinkCollection(this); }
        public NavBarGroup(string caption) : this() { this.caption = caption; }
        public string Caption { get => caption; set { caption = value ?? ""; NavBar?.Rebuild(); } }
        public string Name { get; set; } = "";
        public string Hint { get; set; } = "";
        public object Tag { get; set; }
        public bool Expanded { get => expanded; set { if (expanded == value) return; expanded = value; NavBar?.Rebuild(); if (value) NavBar?.RaiseGroupExpanded(this); else NavBar?.RaiseGroupCollapsed(this); } }
        public bool Visible { get => visible; set { visible = value; NavBar?.Rebuild(); } }
        public NavBarGroupStyle GroupStyle { get; set; }
        public Image SmallImage { get => ImageOptions.SmallImage; set => ImageOptions.SmallImage = value; }
        public Image LargeImage { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }
        public NavBarImageOptions ImageOptions { get; } = new NavBarImageOptions();
        public SuperToolTip SuperTip { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHotTracked { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public NavLinkCollection ItemLinks { get; }
        public NavBarControl NavBar { get; internal set; }
        public NavBarItemLink AddItem() => ItemLinks.AddItem();
        public Control ControlContainer { get; set; }
        public int TopVisibleLinkIndex { get; set; }
        /// <summary>Raised when a link of this group is clicked (the clicked item is the sender).</summary>
        public event EventHandler ItemChanged;
        internal void RaiseItemChanged(NavBarItem item) => ItemChanged?.Invoke(item, EventArgs.Empty);
    }
    public class NavBarGroupCollection : System.Collections.ObjectModel.Collection<NavBarGroup>
    {
        readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public void AddRange(NavBarGroup[] groups) { foreach (var g in groups) Add(g); }
        public NavBarGroup Add() { var g = new NavBarGroup(); Add(g); return g; }
        public NavBarGroup this[string name] => this.FirstOrDefault(g => g.Name == name || g.Caption == name);
        protected override void InsertItem(int index, NavBarGroup item) { item.NavBar = owner; base.InsertItem(index, item); owner.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); owner.Rebuild(); }
    }
    public class NavItemCollection : System.Collections.ObjectModel.Collection<NavBarItem>
    {
        readonly NavBarControl owner;
        internal NavItemCollection(NavBarControl owner) { this.owner = owner; }
        public void AddRange(NavBarItem[] items) { foreach (var i in items) Add(i); }
        public NavBarItem Add(bool isSeparator) { var i = isSeparator ? new NavBarSeparatorItem() : new NavBarItem(); Add(i); return i; }
        public NavBarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        protected override void InsertItem(int index, NavBarItem item) { item.NavBar = owner; base.InsertItem(index, item); }
    }
    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);
    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);
    public class NavBarGroupCancelEventArgs : NavBarGroupEventArgs { public NavBarGroupCancelEventArgs(NavBarGroup g) : base(g) { } public bool Cancel { get; set; } }
    public delegate void NavBarGroupCancelEventHandler(object sender, NavBarGroupCancelEventArgs e);
    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
        public NavPaneState NavPaneState { get; set; }
    }
    public class NavBarViewInfoRegistrator { }
    /// <summary>
    /// None of these appearances is read in this stub, so they change nothing on screen. The same
    /// holds for the per-item and per-group Appearance objects. In DevExpress they set the fonts
    /// and colors of headers, links and buttons in each state.
    /// </summary>
    public class NavBarAppearances
    {
        public AppearanceObject GroupHeader { get; } = new AppearanceObject(); public AppearanceObject GroupHeaderActive { get; } = new AppearanceObject();
        public AppearanceObject Item { get; } = new AppearanceObject(); public AppearanceObject ItemHotTracked { get; } = new AppearanceObject();
        public AppearanceObject ItemPressed { get; } = new AppearanceObject(); public AppearanceObject Background { get; } = new AppearanceObject();
        public AppearanceObject NavigationPaneHeader { get; } = new AppearanceObject(); public AppearanceObject GroupBackground { get; } = new AppearanceObject();
        public AppearanceObject Hint { get; } = new AppearanceObject(); public AppearanceObject LinkDisabled { get; } = new AppearanceObject();
        public AppearanceObject ItemDisabled { get; } = new AppearanceObject(); public AppearanceObject GroupHeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject GroupHeaderPressed { get; } = new AppearanceObject(); public AppearanceObject Button { get; } = new AppearanceObject();
        public AppearanceObject ButtonHotTracked { get; } = new AppearanceObject(); public AppearanceObject ButtonPressed { get; } = new AppearanceObject();
    }

    /// <summary>A vertical bar of groups and their links: group headers expand a group (NavigationPane: choose the active one), links raise LinkClicked.</summary>
    public class NavBarControl : Control, ISupportInitialize
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
        NavBarGroup activeGroup;
        bool initializing;
        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            Items = new NavItemCollection(this);
            Controls.Add(panel);
            panel.Resize += (s, e) => { foreach (Control c in panel.Controls) if (c is NavLinkLabel nl) nl.FitTo(ItemWidth - 12); else c.Width = ItemWidth; };
        }
        public NavBarGroupCollection Groups { get; }
        public NavItemCollection Items { get; }
        public NavBarGroup ActiveGroup { get => activeGroup ?? Groups.FirstOrDefault(g => g.Visible); set { if (activeGroup == value) return; activeGroup = value; Rebuild(); ActiveGroupChanged?.Invoke(this, new NavBarGroupEventArgs(value)); } }
        /// <summary>
        /// Of the view kinds, only NavigationPane changes behaviour in this stub, by keeping one
        /// group open at a time. Every other kind, and PaintStyleName, gives the same plain buttons
        /// and labels. In DevExpress each view is painted in its own style.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        public string PaintStyleName { get; set; } = "";
        public NavBarViewInfoRegistrator View { get; set; }
        /// <summary>
        /// ExpandedWidth and NavPaneState are only stored, and NavPaneStateChanged is never raised
        /// in this stub, so the pane cannot collapse. In DevExpress, setting NavPaneState to
        /// Collapsed shrinks the navigation pane.
        /// </summary>
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public NavBarAppearances Appearance { get; } = new NavBarAppearances();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        /// <summary>
        /// SmallImages and LargeImages are only stored in this stub. Images come solely from
        /// ImageOptions.SmallImage, unlike DevExpress, which draws images from these lists by
        /// index.
        /// </summary>
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public object MenuManager { get; set; }
        /// <summary>
        /// ToolTipController is only stored in this stub. Link tips go through one shared WinForms
        /// ToolTip, and a group's Hint is not shown. In DevExpress the controller shows the hints
        /// of links and groups.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }
        /// <summary>
        /// DragDropFlags is only stored in this stub, so nothing can be dragged or dropped. In
        /// DevExpress the Default flags allow dragging links and dropping them within the bar.
        /// </summary>
        public DragDropFlags DragDropFlags { get; set; }
        public bool StoreDefaultPaintStyleName { get; set; }
        public SkinExplorerBarViewScrollStyle SkinExplorerBarViewScrollStyle { get; set; }
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public object ContentButtonHint { get; set; }
        /// <summary>What is under a point (client coordinates): a link or a group header.</summary>
        public NavBarHitInfo CalcHitInfo(Point p)
        {
            var info = new NavBarHitInfo { HitPoint = p };
            var c = panel.GetChildAtPoint(panel.PointToClient(PointToScreen(p)));
            if (c?.Tag is NavBarItemLink l) info.Link = l;
            else if (c?.Tag is NavBarGroup g) info.Group = g;
            return info;
        }
        public ViewInfo.NavBarViewInfo GetViewInfo() => new ViewInfo.NavBarViewInfo(this);
        internal Rectangle LinkBounds(NavBarItemLink link)
        {
            foreach (Control c in panel.Controls) if (c.Tag == link) return RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
            return Rectangle.Empty;
        }
        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarLinkEventHandler LinkPressed;
        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;
        public event NavBarGroupCancelEventHandler GroupExpanding;
        public event NavBarGroupCancelEventHandler GroupCollapsing;
        public event EventHandler NavPaneStateChanged;
        internal void RaiseLinkClicked(NavBarItemLink link) { var e = new NavBarLinkEventArgs(link); LinkPressed?.Invoke(this, e); LinkClicked?.Invoke(this, e); }
        internal void RaiseGroupExpanded(NavBarGroup g) => GroupExpanded?.Invoke(this, new NavBarGroupEventArgs(g));
        internal void RaiseGroupCollapsed(NavBarGroup g) => GroupCollapsed?.Invoke(this, new NavBarGroupEventArgs(g));
        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; Rebuild(); }
        public void BeginUpdate() => initializing = true;
        public void EndUpdate() => EndInit();
        bool Pane => PaintStyleKind == NavBarViewKind.NavigationPane;
        bool rebuildQueued;
        /// <summary>Changes are shown once, after the code that makes them (captions set one by one) has run.</summary>
        internal void Rebuild()
        {
            if (initializing) return;
            if (!IsHandleCreated) { rebuildQueued = true; return; }
            if (rebuildQueued) return;
            rebuildQueued = true;
            BeginInvoke(new Action(RebuildNow));
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (rebuildQueued) BeginInvoke(new Action(RebuildNow)); }
        void RebuildNow()
        {
            rebuildQueued = false;
            panel.SuspendLayout();
            panel.Controls.Clear();
            int w = ItemWidth;
            foreach (var g in Groups.Where(g => g.Visible))
            {
                var header = new System.Windows.Forms.Button { Text = g.Caption, Image = g.ImageOptions.SmallImage, ImageAlign = ContentAlignment.MiddleLeft, TextImageRelation = TextImageRelation.ImageBeforeText, TextAlign = ContentAlignment.MiddleLeft, Width = w, Height = 26, FlatStyle = FlatStyle.Flat, Font = new Font(Font, FontStyle.Bold), Tag = g, Margin = new Padding(2, 2, 2, 0) };
                header.Click += (s, e) =>
                {
                    var grp = (NavBarGroup)((Control)s).Tag;
                    if (Pane) ActiveGroup = grp;
                    else
                    {
                        var c = new NavBarGroupCancelEventArgs(grp);
                        if (grp.Expanded) GroupCollapsing?.Invoke(this, c); else GroupExpanding?.Invoke(this, c);
                        if (!c.Cancel) grp.Expanded = !grp.Expanded;
                    }
                };
                panel.Controls.Add(header);
                bool open = Pane ? g == ActiveGroup : g.Expanded;
                if (!open) continue;
                foreach (var l in g.ItemLinks.Where(x => x.Visible && x.Item != null && x.Item.Visible))
                {
                    if (l.Item is NavBarSeparatorItem) { panel.Controls.Add(new Label { Height = 2, Width = w, BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D, Margin = new Padding(8, 3, 2, 3) }); continue; }
                    var link = new NavLinkLabel(this, l.Item.ImageOptions.SmallImage) { Text = l.Item.Caption, Enabled = l.Item.Enabled, AutoSize = false, Width = w - 12, Height = 20, Margin = new Padding(14, 1, 2, 1), Tag = l, TextAlign = ContentAlignment.MiddleLeft };
                    var tipText = l.Item.SuperTip?.ToString() ?? l.Item.Hint;
                    if (!string.IsNullOrEmpty(tipText)) Tip.SetToolTip(link, tipText);
                    panel.Controls.Add(link);
                    link.FitTo(w - 12);
                }
            }
            panel.ResumeLayout();
        }
        static readonly System.Windows.Forms.ToolTip Tip = new System.Windows.Forms.ToolTip();
        protected override void OnCreateControl() { base.OnCreateControl(); RebuildNow(); }
        /// <summary>The width of a header, room kept for the bar's scroll bar (Mono's is drawn over the client area).</summary>
        int ItemWidth => Math.Max(50, panel.ClientSize.Width - 6 - SystemInformation.VerticalScrollBarWidth);
        /// <summary>A click on a link is also the bar's MouseUp, in the bar's coordinates (raised before LinkClicked).</summary>
        internal void RaiseMouseUp(Control link, MouseEventArgs e) { var p = PointToClient(link.PointToScreen(e.Location)); OnMouseUp(new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta)); }
    }
    /// <summary>
    /// A link of the bar: a label (Mono's LinkLabel draws its text shifted and clipped by a left padding) whose image is
    /// drawn in the left padding, beside the caption; a caption wider than the link goes on to more lines. It is
    /// underlined under the mouse; a click is the bar's MouseUp, then the link's click.
    /// </summary>
    internal class NavLinkLabel : Label
    {
        readonly NavBarControl bar;
        readonly Image image;
        internal NavLinkLabel(NavBarControl bar, Image image) { this.bar = bar; this.image = image; Padding = new Padding(image != null ? 18 : 0, 0, 0, 0); ForeColor = Color.Blue; Cursor = Cursors.Hand; }
        internal void FitTo(int width) { Width = width; Height = Math.Max(20, TextRenderer.MeasureText(Text, Font, new Size(width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak).Height + 4); }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); if (image != null) e.Graphics.DrawImage(image, new Rectangle(1, (Height - 16) / 2, 16, 16)); }
        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); Font = new Font(Font, FontStyle.Underline); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); Font = new Font(Font, FontStyle.Regular); }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            bar.RaiseMouseUp(this, e);
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left && Enabled && ClientRectangle.Contains(e.Location)) ((NavBarItemLink)Tag).PerformClick();
        }
    }
    [Flags] public enum DragDropFlags { None = 0, AllowDrag = 1, AllowDrop = 2, AllowOuterDrop = 4, Default = 7 }
    public enum SkinExplorerBarViewScrollStyle { Default, Buttons, ScrollBar }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class NavLinkInfoArgs { public NavBarItemLink Link { get; set; } public Rectangle Bounds { get; set; } }
    public class NavBarViewInfo
    {
        readonly NavBarControl bar;
        internal NavBarViewInfo(NavBarControl bar) { this.bar = bar; }
        public NavLinkInfoArgs GetLinkInfo(NavBarItemLink link) => new NavLinkInfoArgs { Link = link, Bounds = bar.LinkBounds(link) };
    }
}

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InAllTabPagesAndTabControlHeader, InTabControlHeader, InActiveTabPageAndTabControlHeader, InActiveTabPageHeaderAndOnMouseHover }

    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }
    public class XtraTabPageImageOptions { public Image Image { get; set; } public int ImageIndex { get; set; } = -1; public Utils.Svg.SvgImage SvgImage { get; set; } }

    /// <summary>A page of an XtraTabControl: a panel the designer fills.</summary>
    public class XtraTabPage : Panel
    {
        bool pageVisible = true, pageEnabled = true;
        public XtraTabPage() { BackColor = SystemColors.Control; }
        public XtraTabPage(string text) : this() { Text = text; }
        public bool PageVisible { get => pageVisible; set { pageVisible = value; TabControl?.SyncPages(); } }
        public bool PageEnabled { get => pageEnabled; set { pageEnabled = value; Enabled = value; } }
        public Image Image { get => ImageOptions.Image; set => ImageOptions.Image = value; }
        public XtraTabPageImageOptions ImageOptions { get; } = new XtraTabPageImageOptions();
        public string Tooltip { get; set; } = "";
        public SuperToolTip SuperTip { get; set; }
        public PageAppearance Appearance { get; } = new PageAppearance();
        public int TabPageWidth { get; set; }
        public int MaxTabPageWidth { get; set; }
        public DefaultBoolean ShowCloseButton { get; set; }
        public XtraTabControl TabControl { get; internal set; }
        internal TabPage Host;
        /// <summary>Showing a page of a tab control brings it forward (selects it).</summary>
        public new void Show() { base.Show(); if (TabControl != null) TabControl.SelectedTabPage = this; }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); if (Host != null) Host.Text = Text; }
    }
    public class XtraTabPageCollection : System.Collections.ObjectModel.Collection<XtraTabPage>
    {
        readonly XtraTabControl owner;
        internal XtraTabPageCollection(XtraTabControl owner) { this.owner = owner; }
        public void AddRange(XtraTabPage[] pages) { foreach (var p in pages) Add(p); }
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); Add(p); return p; }
        public void Move(int newIndex, XtraTabPage page) { Remove(page); Insert(Math.Min(newIndex, Count), page); }
        protected override void InsertItem(int index, XtraTabPage item) { item.TabControl = owner; base.InsertItem(index, item); owner.SyncPages(); }
        protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); p.TabControl = null; owner.SyncPages(); }
        protected override void ClearItems() { foreach (var p in this) p.TabControl = null; base.ClearItems(); owner.SyncPages(); }
    }
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) : base(prevPage, page) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
    public class TabPageCancelEventArgs : CancelEventArgs { public TabPageCancelEventArgs(XtraTabPage page, int index) { Page = page; PageIndex = index; } public XtraTabPage Page { get; } public int PageIndex { get; } }
    public delegate void TabPageCancelEventHandler(object sender, TabPageCancelEventArgs e);

    /// <summary>Tab pages on a WinForms TabControl; hidden pages (PageVisible = false) have no tab.</summary>
    public class XtraTabControl : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        XtraTabPage selected;
        bool syncing;
        TabHeaderLocation headerLocation;
        DefaultBoolean showTabHeader = DefaultBoolean.Default;
        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            Controls.Add(tabs);
            Size = new Size(300, 300);
            tabs.Selecting += (s, e) =>
            {
                if (syncing) return;
                var page = TabPages.FirstOrDefault(p => p.Host == e.TabPage);
                if (page == null) return;
                var ce = new TabPageChangingEventArgs(selected, page);
                SelectedPageChanging?.Invoke(this, ce);
                if (ce.Cancel || !page.PageEnabled) { e.Cancel = true; return; }
                var sel = new TabPageCancelEventArgs(page, TabPages.IndexOf(page));
                Selecting?.Invoke(this, sel);
                if (sel.Cancel) e.Cancel = true;
            };
            tabs.SelectedIndexChanged += (s, e) =>
            {
                if (syncing) return;
                var page = TabPages.FirstOrDefault(p => p.Host == tabs.SelectedTab);
                if (page == null || page == selected) return;
                var prev = selected; selected = page;
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, page));
            };
        }
        public XtraTabPageCollection TabPages { get; }
        public XtraTabPage SelectedTabPage
        {
            get => selected ?? TabPages.FirstOrDefault(p => p.PageVisible);
            set
            {
                if (value == null || value == selected) return;
                var ce = new TabPageChangingEventArgs(selected, value);
                SelectedPageChanging?.Invoke(this, ce);
                if (ce.Cancel) return;
                var prev = selected; selected = value;
                if (value.Host != null) { syncing = true; try { tabs.SelectedTab = value.Host; } finally { syncing = false; } }
                SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, value));
            }
        }
        public int SelectedTabPageIndex { get => TabPages.IndexOf(SelectedTabPage); set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; } }
        public TabHeaderLocation HeaderLocation { get => headerLocation; set { headerLocation = value; tabs.Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top; if (value == TabHeaderLocation.Left || value == TabHeaderLocation.Right) tabs.Multiline = true; } }
        /// <summary>
        /// HeaderOrientation is only stored in this stub, and the WinForms TabControl draws
        /// captions its own way. In DevExpress, Vertical turns the header text.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }
        public DefaultBoolean ShowTabHeader { get => showTabHeader; set { showTabHeader = value; ApplyHeader(); } }
        public DefaultBoolean MultiLine { get => tabs.Multiline ? DefaultBoolean.True : DefaultBoolean.Default; set => tabs.Multiline = value == DefaultBoolean.True; }
        /// <summary>
        /// ClosePageButtonShowMode is only stored in this stub, as is each page's ShowCloseButton,
        /// so no close buttons appear. In DevExpress they show close buttons in the headers that
        /// the mode names.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        /// <summary>
        /// AppearancePage, Appearance, BorderStyle and BorderStylePage are only stored in this
        /// stub, so they change nothing drawn. In DevExpress they set the header and page colors,
        /// fonts and borders.
        /// </summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public XtraEditors.Controls.BorderStyles BorderStylePage { get; set; }
        /// <summary>
        /// Tab headers show text only in this stub. Neither a page's Image or ImageIndex nor this
        /// Images list reaches the WinForms tabs, unlike DevExpress, which draws them in the
        /// headers.
        /// </summary>
        public object Images { get; set; }
        /// <summary>
        /// TabPageWidth, on the control or a page, is only stored in this stub, and the WinForms
        /// TabControl sizes the headers. In DevExpress it fixes the header width.
        /// </summary>
        public int TabPageWidth { get; set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageCancelEventHandler Selecting;
        bool initializing;
        /// <summary>Pages added while the designer initializes the control are shown at EndInit, at the sizes it gave them.</summary>
        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; SyncPages(); }
        /// <summary>The pages fill the control as it is shown (a size set while its layout was suspended is laid out here).</summary>
        protected override void OnCreateControl() { base.OnCreateControl(); PerformLayout(); }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is XtraTabPage p) { Controls.Remove(p); if (!TabPages.Contains(p)) TabPages.Add(p); else { p.Host?.Controls.Add(p); } }
        }
        /// <summary>
        /// BeginUpdate does nothing in this stub, so each page added or hidden between it and
        /// EndUpdate is synced at once, and EndUpdate syncs once more. In DevExpress, BeginUpdate
        /// holds back the control's updates until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() => SyncPages();
        void ApplyHeader()
        {
            if (showTabHeader == DefaultBoolean.False) { tabs.Appearance = TabAppearance.FlatButtons; tabs.ItemSize = new Size(0, 1); tabs.SizeMode = TabSizeMode.Fixed; }
            else { tabs.Appearance = TabAppearance.Normal; tabs.SizeMode = TabSizeMode.Normal; }
        }
        internal void SyncPages()
        {
            if (initializing) return;
            syncing = true;
            try
            {
                var keep = selected;
                // The pages take the control's size (given while its layout may still be suspended), so
                // their anchored controls keep their places.
                tabs.Bounds = ClientRectangle;
                tabs.TabPages.Clear();
                foreach (var p in TabPages)
                {
                    if (p.Host == null) { p.Host = new TabPage(p.Text) { UseVisualStyleBackColor = true, Size = p.Size }; p.Dock = DockStyle.Fill; p.Host.Controls.Add(p); }
                    p.Host.Text = p.Text;
                    p.Host.ToolTipText = p.Tooltip;
                    if (p.PageVisible) tabs.TabPages.Add(p.Host);
                }
                // A page chosen before it is added (designer code sets SelectedTabPage before TabPages.AddRange) stays chosen.
                if (keep == null || !keep.PageVisible || keep.TabControl != this && keep.Host != null) keep = TabPages.FirstOrDefault(p => p.PageVisible);
                selected = keep;
                if (keep?.Host != null && tabs.TabPages.Contains(keep.Host)) tabs.SelectedTab = keep.Host;
            }
            finally { syncing = false; }
        }
    }
}

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }
    public enum WizardStyle { Wizard97, WizardAero }
    /// <summary>Base of the wizard pages: a panel with Text and the Allow* flags for the buttons.</summary>
    public class BaseWizardPage : Panel
    {
        public BaseWizardPage() { Dock = DockStyle.Fill; base.Visible = false; }
        bool pageVisible = true;
        /// <summary>A hidden page stays in the wizard but Next and Back pass over it.</summary>
        public new bool Visible { get => pageVisible; set => pageVisible = value; }
        public bool AllowNext { get; set; } = true;
        public bool AllowBack { get; set; } = true;
        public bool AllowCancel { get; set; } = true;
        public bool AllowFinish { get; set; } = true;
        public WizardControl Owner { get; internal set; }
        public override string Text { get => base.Text; set { base.Text = value; Owner?.UpdateView(); } }
        string description = "";
        public string DescriptionText { get => description; set { description = value ?? ""; Owner?.UpdateView(); } }
        public event EventHandler PageInit;
        public event WizardPageValidatingEventHandler PageValidating;
        public event EventHandler PageCommit;
        public event EventHandler PageRollback;
        internal bool Validate(Direction d) { var e = new WizardPageValidatingEventArgs(d); PageValidating?.Invoke(this, e); if (!e.Valid && !string.IsNullOrEmpty(e.ErrorText)) MessageBox.Show(e.ErrorText); return e.Valid; }
        internal void RaiseInit() => PageInit?.Invoke(this, EventArgs.Empty);
        internal void RaiseCommit() => PageCommit?.Invoke(this, EventArgs.Empty);
        internal void RaiseRollback() => PageRollback?.Invoke(this, EventArgs.Empty);
    }
    public class WizardPageValidatingEventArgs : EventArgs { public WizardPageValidatingEventArgs(Direction d) { Direction = d; } public Direction Direction { get; } public bool Valid { get; set; } = true; public string ErrorText { get; set; } = ""; }
    public delegate void WizardPageValidatingEventHandler(object sender, WizardPageValidatingEventArgs e);
    public class WizardPage : BaseWizardPage
    {
    }
    public class WelcomeWizardPage : BaseWizardPage
    {
        public WelcomeWizardPage() { AllowBack = false; }
        public string IntroductionText { get; set; } = "";
        public string ProceedText { get; set; } = "";
    }
    public class CompletionWizardPage : BaseWizardPage
    {
        public string FinishText { get; set; } = "";
        public string ProceedText { get; set; } = "";
    }
    public class WizardPageCollection : System.Collections.ObjectModel.Collection<BaseWizardPage>
    {
        readonly WizardControl owner;
        internal WizardPageCollection(WizardControl owner) { this.owner = owner; }
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) { Remove(p); Add(p); } }
        protected override void InsertItem(int index, BaseWizardPage item) { item.Owner = owner; base.InsertItem(index, item); owner.OnPagesChanged(item); }
        protected override void RemoveItem(int index) { var p = this[index]; base.RemoveItem(index); owner.Body.Controls.Remove(p); owner.UpdateView(); }
    }
    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }
    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);
    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction) { PrevPage = prevPage; Page = page; Direction = direction; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }
    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
    public class WizardButtonInfo { public string Text { get; set; } public bool Visible { get; set; } = true; public bool Enabled { get; set; } = true; }
    public class CustomizeCommandButtonsEventArgs : EventArgs { public BaseWizardPage Page { get; set; } public WizardButtonInfo NextButton { get; set; } public WizardButtonInfo PrevButton { get; set; } public WizardButtonInfo CancelButton { get; set; } public WizardButtonInfo FinishButton { get; set; } }
    public delegate void WizardCustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

    /// <summary>A wizard: a title, the selected page, and Back / Next / Finish / Cancel buttons.</summary>
    public class WizardControl : Control, ISupportInitialize
    {
        internal readonly Panel Body = new Panel { Dock = DockStyle.Fill };
        readonly Panel header = new Panel { Dock = DockStyle.Top, Height = 56, BackColor = SystemColors.Window };
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 26, Font = new Font(Control.DefaultFont.FontFamily, 11f, FontStyle.Bold), Padding = new Padding(8, 6, 0, 0) };
        readonly Label description = new Label { Dock = DockStyle.Fill, Padding = new Padding(16, 2, 0, 0) };
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        readonly System.Windows.Forms.Button back = new System.Windows.Forms.Button { Text = "< Back", Width = 80 }, next = new System.Windows.Forms.Button { Text = "Next >", Width = 80 }, cancel = new System.Windows.Forms.Button { Text = "Cancel", Width = 80 }, finish = new System.Windows.Forms.Button { Text = "Finish", Width = 80 };
        BaseWizardPage selected;
        bool initializing;
        public WizardControl()
        {
            Pages = new WizardPageCollection(this);
            header.Controls.Add(description); header.Controls.Add(title);
            buttons.Controls.AddRange(new Control[] { cancel, finish, next, back });
            Controls.Add(Body); Controls.Add(buttons); Controls.Add(header);
            Dock = DockStyle.Fill;
            back.Click += (s, e) => Move(Direction.Backward);
            next.Click += (s, e) => Move(Direction.Forward);
            finish.Click += (s, e) => { var ce = new CancelEventArgs(); if (SelectedPage != null && !SelectedPage.Validate(Direction.Forward)) return; FinishClick?.Invoke(this, ce); if (!ce.Cancel) FindForm()?.Close(); };
            cancel.Click += (s, e) => { var ce = new CancelEventArgs(); CancelClick?.Invoke(this, ce); if (!ce.Cancel) FindForm()?.Close(); };
        }
        public WizardPageCollection Pages { get; }
        public string CancelText { get => cancel.Text; set => cancel.Text = value; }
        public string NextText { get => next.Text; set => next.Text = value; }
        public string PreviousText { get => back.Text; set => back.Text = value; }
        public string FinishText { get => finish.Text; set => finish.Text = value; }
        public string Title { get; set; } = "";
        /// <summary>
        /// WizardStyle, Image and ImageLayout are only stored in this stub, which always lays out
        /// one plain header, body and button row without an image. In DevExpress, WizardAero
        /// changes the layout and the image is drawn on the pages.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }
        public Image Image { get; set; }
        public ImageLayout ImageLayout { get; set; }
        /// <summary>
        /// The wizard's Appearance collection is only stored in this stub and changes nothing
        /// drawn. In DevExpress it sets the colors and fonts of pages and titles.
        /// </summary>
        public WizardAppearanceCollection Appearance { get; } = new WizardAppearanceCollection();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public bool ShowCancelButton { get => cancel.Visible; set => cancel.Visible = value; }
        public NavigationMode NavigationMode { get; set; }
        public System.Windows.Forms.Button NextButton => next;
        public System.Windows.Forms.Button PrevButton => back;
        public BaseWizardPage SelectedPage
        {
            get => selected;
            set
            {
                if (value == null || value == selected) return;
                int oi = selected == null ? -1 : Pages.IndexOf(selected), ni = Pages.IndexOf(value);
                var dir = ni >= oi ? Direction.Forward : Direction.Backward;
                var ce = new WizardPageChangingEventArgs(selected, value, dir);
                if (!initializing) SelectedPageChanging?.Invoke(this, ce);
                if (ce.Cancel || ce.Page == null) return;
                var prev = selected;
                selected = ce.Page;
                UpdateView();
                if (!initializing) { selected.RaiseInit(); SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, selected, dir)); }
            }
        }
        public int SelectedPageIndex { get => Pages.IndexOf(selected); set { if (value >= 0 && value < Pages.Count) SelectedPage = Pages[value]; } }
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;
        public event WizardCustomizeCommandButtonsEventHandler CustomizeCommandButtons;
        public void SetNextPage() => Move(Direction.Forward);
        public void SetPreviousPage() => Move(Direction.Backward);
        void Move(Direction d)
        {
            if (selected == null) return;
            var e = new WizardCommandButtonClickEventArgs(selected);
            if (d == Direction.Forward) { if (!selected.Validate(d)) return; NextClick?.Invoke(this, e); } else PrevClick?.Invoke(this, e);
            if (e.Handled) return;
            int i = Pages.IndexOf(selected) + (d == Direction.Forward ? 1 : -1);
            while (i >= 0 && i < Pages.Count && (!Pages[i].Enabled || !Pages[i].Visible)) i += d == Direction.Forward ? 1 : -1;
            if (i < 0 || i >= Pages.Count) return;
            var target = Pages[i];
            var ce = new WizardPageChangingEventArgs(selected, target, d);
            SelectedPageChanging?.Invoke(this, ce);
            if (ce.Cancel || ce.Page == null) return;
            var prev = selected;
            if (d == Direction.Forward) prev.RaiseCommit(); else prev.RaiseRollback();
            selected = ce.Page;
            UpdateView();
            selected.RaiseInit();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, selected, d));
        }
        internal void OnPagesChanged(BaseWizardPage page)
        {
            page.Dock = DockStyle.Fill;
            if (!Body.Controls.Contains(page)) Body.Controls.Add(page);
            if (selected == null) selected = page;
            UpdateView();
        }
        internal void UpdateView()
        {
            foreach (Control p in Pages) p.Visible = p == selected;
            if (selected == null) return;
            int i = Pages.IndexOf(selected);
            bool last = i == Pages.Count - 1 || selected is CompletionWizardPage;
            title.Text = selected.Text;
            description.Text = selected is WizardPage wp ? wp.DescriptionText : selected is WelcomeWizardPage w ? w.IntroductionText : selected is CompletionWizardPage c ? c.FinishText : "";
            header.Visible = selected is WizardPage || !(selected is WelcomeWizardPage || selected is CompletionWizardPage) || !string.IsNullOrEmpty(title.Text);
            back.Enabled = i > 0 && selected.AllowBack;
            next.Visible = !last; next.Enabled = selected.AllowNext;
            finish.Visible = last; finish.Enabled = selected.AllowFinish;
            cancel.Enabled = selected.AllowCancel;
            // In this stub only NextButton and PrevButton are read back after the handler runs, so
            // whatever it sets on CancelButton or FinishButton is dropped. In DevExpress this
            // event customizes all the command buttons it passes.
            if (CustomizeCommandButtons != null)
            {
                var a = new CustomizeCommandButtonsEventArgs { Page = selected, NextButton = new WizardButtonInfo { Text = next.Text, Enabled = next.Enabled, Visible = next.Visible }, PrevButton = new WizardButtonInfo { Text = back.Text, Enabled = back.Enabled, Visible = back.Visible }, CancelButton = new WizardButtonInfo { Text = cancel.Text, Enabled = cancel.Enabled, Visible = cancel.Visible }, FinishButton = new WizardButtonInfo { Text = finish.Text, Enabled = finish.Enabled, Visible = finish.Visible } };
                CustomizeCommandButtons(this, a);
                next.Text = a.NextButton.Text; next.Enabled = a.NextButton.Enabled; next.Visible = a.NextButton.Visible;
                back.Text = a.PrevButton.Text; back.Enabled = a.PrevButton.Enabled; back.Visible = a.PrevButton.Visible;
            }
        }
        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; UpdateView(); }
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage p) { Controls.Remove(p); if (!Pages.Contains(p)) Pages.Add(p); else OnPagesChanged(p); }
        }
    }
    public enum NavigationMode { Sequential, Stacked }
    public class WizardAppearanceCollection { public AppearanceObject Page { get; } = new AppearanceObject(); public AppearanceObject PageTitle { get; } = new AppearanceObject(); public AppearanceObject AeroWizardTitle { get; } = new AppearanceObject(); public AppearanceObject ExteriorPage { get; } = new AppearanceObject(); public AppearanceObject ExteriorPageTitle { get; } = new AppearanceObject(); }
}
