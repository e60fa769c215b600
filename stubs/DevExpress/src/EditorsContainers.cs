// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }
    /// <summary>Skin settings: held, not drawn.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "";
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; } = true;
    }
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.XtraEditors
{
    public enum WaitAnimationOptions { Default, Panel, Indicator }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitCollapsePanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }

    public class BaseButtonImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location { get; set; }
        public int ImageIndex { get; set; } = -1;
        public object ImageList { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
    }

    /// <summary>A push button (a WinForms Button inside a BaseControl); Appearance and ImageOptions apply to it.</summary>
    public class SimpleButton : BaseControl, IButtonControl
    {
        protected readonly System.Windows.Forms.Button Inner = new System.Windows.Forms.Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
        public SimpleButton()
        {
            Size = new Size(75, 23);
            Controls.Add(Inner);
            SetStyle(ControlStyles.Selectable, true);
            Inner.Click += (s, e) => OnClick(e);
            Inner.MouseDown += (s, e) => OnMouseDown(e);
            Inner.MouseUp += (s, e) => OnMouseUp(e);
            Inner.MouseEnter += (s, e) => OnMouseEnter(e);
            Inner.MouseLeave += (s, e) => OnMouseLeave(e);
            Inner.KeyDown += (s, e) => OnKeyDown(e);
            Inner.GotFocus += (s, e) => OnGotFocus(e);
            Inner.LostFocus += (s, e) => OnLostFocus(e);
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public BaseButtonImageOptions ImageOptions { get; } = new BaseButtonImageOptions();
        public ImageLocation ImageLocation { get; set; }
        public bool AllowFocus { get => Inner.TabStop; set => Inner.TabStop = value; }
        public BorderStyles ButtonStyle { get; set; }
        public PaintStyles PaintStyle { get; set; }
        public DialogResult DialogResult { get; set; }
        public Image Image { get => ImageOptions.Image ?? Inner.Image; set { ImageOptions.Image = value; Inner.Image = value; } }
        public ContentAlignment ImageAlign { get => Inner.ImageAlign; set => Inner.ImageAlign = value; }
        public ContentAlignment TextAlign { get => Inner.TextAlign; set => Inner.TextAlign = value; }
        public TextImageRelation TextImageRelation { get => Inner.TextImageRelation; set => Inner.TextImageRelation = value; }
        public bool AutoEllipsis { get => Inner.AutoEllipsis; set => Inner.AutoEllipsis = value; }
        public AutoSizeMode AutoSizeMode { get; set; }
        public FlatStyle FlatStyle { get => Inner.FlatStyle; set => Inner.FlatStyle = value; }
        public bool UseVisualStyleBackColor { get => Inner.UseVisualStyleBackColor; set => Inner.UseVisualStyleBackColor = value; }
        public ImageList ImageList { get => Inner.ImageList; set => Inner.ImageList = value; }
        public int ImageIndex { get => Inner.ImageIndex; set => Inner.ImageIndex = value; }
        public override string Text { get => Inner.Text; set { Inner.Text = value; base.Text = value; } }
        public override string ToolTip { get => base.ToolTip; set { base.ToolTip = value; Tip.SetToolTip(Inner, value); } }
        public void NotifyDefault(bool value) => Inner.NotifyDefault(value);
        public void PerformClick() { if (Enabled) OnClick(EventArgs.Empty); }
        protected override void OnClick(EventArgs e)
        {
            // as a WinForms button: the form takes the button's result before its Click handlers run, which may change it
            if (DialogResult != DialogResult.None && FindForm() is Form f) f.DialogResult = DialogResult;
            base.OnClick(e);
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!Inner.Focused) Inner.Focus(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Inner.Font = Font; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); Inner.ForeColor = ForeColor; }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); Inner.BackColor = BackColor; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Inner.Enabled = Enabled; }
        protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); Inner.ContextMenuStrip = ContextMenuStrip; }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Inner.Image == null && ImageOptions.Image != null) { Inner.Image = ImageOptions.Image; Inner.TextImageRelation = TextImageRelation.ImageBeforeText; }
            // The Appearance font and colors are copied once, when the control is created. Unlike
            // DevExpress, changes made to Appearance afterwards are not applied in this stub.
            // AppearanceHovered, AppearancePressed and AppearanceDisabled are held but not used by
            // this class.
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
            if (string.IsNullOrEmpty(ToolTip) && SuperTip != null) Tip.SetToolTip(Inner, SuperTip.ToString());
        }
        static readonly System.Windows.Forms.ToolTip Tip = new System.Windows.Forms.ToolTip();
    }
    public enum PaintStyles { Default, Light }

    /// <summary>A button with an arrow that opens its DropDownControl (a popup menu).</summary>
    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public object MenuManager { get; set; }
        public event EventHandler ArrowButtonClick;
        /// <summary>
        /// Unlike DevExpress, which paints a separate arrow part, this stub shows the arrow as a "
        /// ▾" added to the inner button's text. The right 18 pixels of the button stand for the
        /// arrow part, and the Text getter strips the mark off again.
        /// </summary>
        protected override void OnCreateControl() { base.OnCreateControl(); if (!Inner.Text.EndsWith(" \u25BE")) Inner.Text += " \u25BE"; }
        public bool ActAsDropDown { get; set; }
        int lastDownX = -1;
        public DropDownButton() { Inner.MouseDown += (s, e) => lastDownX = e.X; }
        /// <summary>The arrow part (the right end) opens the drop-down; the rest is a click, unless the button acts as a drop-down.</summary>
        protected override void OnClick(EventArgs e)
        {
            bool onArrow = lastDownX >= Width - 18;
            lastDownX = -1;
            if (DropDownControl != null && (ActAsDropDown || onArrow) && ShowDropDown()) return;
            base.OnClick(e);
        }
        public override string Text { get => base.Text?.Replace(" \u25BE", ""); set => base.Text = value; }
        public bool ShowDropDown()
        {
            ArrowButtonClick?.Invoke(this, EventArgs.Empty);
            if (DropDownControl is XtraBars.PopupMenu pm) { pm.ShowPopup(PointToScreen(new Point(0, Height))); return true; }
            if (DropDownControl is ContextMenuStrip cms) { cms.Show(this, new Point(0, Height)); return true; }
            return false;
        }
    }
    public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

    /// <summary>A label; Appearance applies to it.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearancePressed { get; } = new AppearanceObject();
        /// <summary>
        /// In DevExpress, Vertical keeps the width and grows the height to fit wrapped text. In
        /// this stub, Vertical only turns AutoSize off, as None does, so the label keeps its
        /// designed size. Horizontal and Default both map to WinForms AutoSize.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get => autoSizeMode; set { autoSizeMode = value; AutoSize = value != LabelAutoSizeMode.None && value != LabelAutoSizeMode.Vertical; } }
        LabelAutoSizeMode autoSizeMode;
        public BaseButtonImageOptions ImageOptions { get; } = new BaseButtonImageOptions();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Appearance.Options.UseFont && Appearance.Font != null) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
            var h = Appearance.TextOptions.HAlignment;
            TextAlign = h == HorzAlignment.Far ? ContentAlignment.MiddleRight : h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
        }
    }

    /// <summary>A panel with a DevExpress border style.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { }
        /// <summary>
        /// DevExpress draws each BorderStyles value in its own way. This stub has two outcomes
        /// only: NoBorder gives no border, and every other value gives a WinForms FixedSingle line.
        /// </summary>
        public new BorderStyles BorderStyle { get => borderStyle; set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        BorderStyles borderStyle;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public bool ShowCaption { get; set; }
        public bool UseDisabledStatePainter { get; set; } = true;
        public void BeginInit() { }
        public void EndInit() { }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
        }
    }

    /// <summary>A panel with a caption bar showing Text.</summary>
    public class GroupControl : PanelControl
    {
        public GroupControl() { BorderStyle = BorderStyles.Simple; Padding = new Padding(2, 22, 2, 2); }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public GroupElementLocation GroupStyle { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var r = new Rectangle(0, 0, Width, 20);
            using (var b = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(b, r);
            // The caption is a flat bar, 20 pixels high, in the system ControlLight color. In this
            // stub its height does not follow the caption font and GroupStyle is not applied,
            // unlike the skinned DevExpress caption.
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Options.UseFont && AppearanceCaption.Font != null ? AppearanceCaption.Font : Font, new Rectangle(4, 0, Width - 8, 20), AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor, TextFormatFlags.VerticalCenter);
        }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
    }
    public enum GroupElementLocation { Default, AfterText, BeforeText }

    /// <summary>One side of a SplitContainerControl.</summary>
    public class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel() { Dock = DockStyle.Fill; BorderStyle = BorderStyles.NoBorder; }
        public new BorderStyles BorderStyle { get => base.BorderStyle; set => base.BorderStyle = value; }
    }

    public class SplitGroupPanelCollapsedEventArgs : EventArgs
    {
        public SplitGroupPanelCollapsedEventArgs(bool collapsed) { Collapsed = collapsed; }
        public bool Collapsed { get; }
    }
    public delegate void SplitGroupPanelCollapsedEventHandler(object sender, SplitGroupPanelCollapsedEventArgs e);

    /// <summary>Two panels and a splitter, on a WinForms SplitContainer; Horizontal = side by side.</summary>
    public class SplitContainerControl : ContainerControl, ISupportInitialize
    {
        readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        bool horizontal = true, collapsed;
        int splitterPosition = 100;
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        SplitPanelVisibility panelVisibility;
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Name = "Panel1" };
            Panel2 = new SplitGroupPanel { Name = "Panel2" };
            split.Panel1.Controls.Add(Panel1);
            split.Panel2.Controls.Add(Panel2);
            Controls.Add(split);
            Size = new Size(300, 200);
            split.SplitterMoved += (s, e) => { if (!applying) splitterPosition = FixedPanel == SplitFixedPanel.Panel2 ? (horizontal ? split.Width : split.Height) - split.SplitterDistance - split.SplitterWidth : split.SplitterDistance; SplitterPositionChanged?.Invoke(this, EventArgs.Empty); SplitterMoved?.Invoke(this, EventArgs.Empty); };
        }
        public SplitGroupPanel Panel1 { get; }
        public SplitGroupPanel Panel2 { get; }
        public bool Horizontal { get => horizontal; set { horizontal = value; Apply(); } }
        public int SplitterPosition { get => splitterPosition; set { splitterPosition = value; Apply(); } }
        public SplitFixedPanel FixedPanel { get => fixedPanel; set { fixedPanel = value; Apply(); } }
        public SplitCollapsePanel CollapsePanel { get; set; }
        public bool Collapsed { get => collapsed; set { if (collapsed == value) return; collapsed = value; Apply(); SplitGroupPanelCollapsed?.Invoke(this, new SplitGroupPanelCollapsedEventArgs(value)); } }
        public SplitPanelVisibility PanelVisibility { get => panelVisibility; set { panelVisibility = value; Apply(); } }
        public bool IsSplitterFixed { get => split.IsSplitterFixed; set => split.IsSplitterFixed = value; }
        public ToolTipController ToolTipController { get; set; }
        /// <summary>Vertical: the panels side by side (Horizontal = true); Horizontal: one above the other.</summary>
        public Orientation Orientation { get => horizontal ? Orientation.Vertical : Orientation.Horizontal; set => Horizontal = value == Orientation.Vertical; }
        public DefaultBoolean ShowSplitGlyph { get; set; }
        public bool ShowCaption { get; set; }
        public bool UseDisabledStatePainter { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public event SplitGroupPanelCollapsedEventHandler SplitGroupPanelCollapsed;
        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;
        public void SetPanelCollapsed(bool value) => Collapsed = value;
        public int SplitterDistance => split.SplitterDistance;
        bool applying;
        public void BeginInit() { }
        public void EndInit() => Apply();
        protected override void OnLayout(LayoutEventArgs e) { base.OnLayout(e); Apply(); }
        /// <summary>The splitter and the panels' controls keep their places as the form scales (fonts, DPI).</summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            if ((specified & BoundsSpecified.Size) == 0) return;
            splitterPosition = (int)Math.Round(splitterPosition * (horizontal ? factor.Width : factor.Height));
            // Mono's scaling stops at the inner split (a ContainerControl): the panels take their scaled sizes, then
            // their controls, the splits among them too, scale in them, as WinForms scales a container's children
            Panel1.SuspendLayout(); Panel2.SuspendLayout();
            Apply();
            foreach (var panel in new[] { Panel1, Panel2 }) { foreach (Control c in panel.Controls) c.Scale(factor); panel.ResumeLayout(false); }
        }
        /// <summary>Mono scales none of the children: ScaleControl scales the panels' controls, once.</summary>
        protected override bool ScaleChildren => false;
        void Apply()
        {
            // the panels take their sizes as Size and SplitterPosition are set, also while the designer's code has the layout
            // suspended: the controls it places in them keep their anchors to the panels' designed sides
            if (split.Size != ClientSize) split.Size = ClientSize;
            split.Orientation = horizontal ? Orientation.Vertical : Orientation.Horizontal;
            split.FixedPanel = fixedPanel == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1 : fixedPanel == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
            var collapse1 = panelVisibility == SplitPanelVisibility.Panel2 || (collapsed && CollapsePanel == SplitCollapsePanel.Panel1);
            var collapse2 = panelVisibility == SplitPanelVisibility.Panel1 || (collapsed && CollapsePanel == SplitCollapsePanel.Panel2);
            split.Panel1Collapsed = collapse1;
            split.Panel2Collapsed = collapse2 && !collapse1;
            int total = horizontal ? split.Width : split.Height;
            if (total <= split.SplitterWidth + 2) return;
            int d = fixedPanel == SplitFixedPanel.Panel2 ? total - splitterPosition - split.SplitterWidth : splitterPosition;
            d = Math.Max(0, Math.Min(total - split.SplitterWidth - 1, d));
            // the inner splitter, clamped while the control is smaller than the panels' places, leaves SplitterPosition as set
            applying = true;
            try { if (split.SplitterDistance != d) split.SplitterDistance = d; } catch (InvalidOperationException) { } finally { applying = false; }
        }
    }

    public class XtraForm : Form
    {
        public XtraForm() { }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }
    public class FormIconOptions { public Icon Icon { get; set; } public Image Image { get; set; } public bool ShowIcon { get; set; } = true; }
    /// <summary>Settings of the whole program's controls: the font the screens take when they are created.</summary>
    public static class WindowsFormsSettings { public static Font DefaultFont { get; set; } = Control.DefaultFont; }
    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>Message box: the WinForms MessageBox, answering what the user picks.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// AllowHtmlText is stored but ignored by these methods. The text always reaches MessageBox
        /// as plain text, unlike the DevExpress dialog, which renders formatting tags in the text
        /// when this is set.
        /// </summary>
        public static bool AllowHtmlText { get; set; }
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(IWin32Window owner, string text) => MessageBox.Show(owner, text);
        public static DialogResult Show(IWin32Window owner, string text, string caption) => MessageBox.Show(owner, text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(text, caption, buttons);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) => MessageBox.Show(owner, text, caption, buttons);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(text, caption, buttons, icon, defaultButton);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) => MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
    }


    /// <summary>A list of check boxes (Items with Value, Description and CheckState).</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl() { CheckOnClick = true; }
        /// <summary>
        /// Items here is a separate collection from the WinForms list. Sync copies it into the
        /// visible list only at EndInit, at creation, and in CheckAll or UnCheckAll. Unlike
        /// DevExpress, items added later stay hidden until the next of those calls.
        /// </summary>
        public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public bool HotTrackItems { get; set; }
        bool syncing;
        public void BeginInit() { }
        public void EndInit() => Sync();
        void Sync()
        {
            syncing = true;
            try { base.Items.Clear(); foreach (var i in Items) base.Items.Add(i, i.CheckState); }
            finally { syncing = false; }
        }
        protected override void OnCreateControl() { base.OnCreateControl(); Sync(); }
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (!syncing && ice.Index >= 0 && ice.Index < Items.Count) Items[ice.Index].CheckState = ice.NewValue;
            base.OnItemCheck(ice);
        }
        public void CheckAll() { foreach (var i in Items) i.CheckState = CheckState.Checked; Sync(); }
        public void UnCheckAll() { foreach (var i in Items) i.CheckState = CheckState.Unchecked; Sync(); }
        public new IEnumerable<CheckedListBoxItem> CheckedItems => Items.GetCheckedItems();
    }
}

namespace DevExpress.XtraEditors.Controls.ButtonPanel
{
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { Default, None, Information, Warning, Critical, User1 }
    /// <summary>Error icons beside controls, on the WinForms ErrorProvider.</summary>
    public class DXErrorProvider : Component, ISupportInitialize
    {
        readonly ErrorProvider provider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Dictionary<Control, string> errors = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get => provider.ContainerControl; set => provider.ContainerControl = value; }
        public void SetError(Control control, string text) { errors[control] = text; provider.SetError(control, text); }
        /// <summary>
        /// The ErrorType is ignored, so every error shows the one WinForms error icon. DevExpress
        /// shows a different icon for types such as Information, Warning and Critical.
        /// </summary>
        public void SetError(Control control, string text, ErrorType type) => SetError(control, text);
        public string GetError(Control control) => errors.TryGetValue(control, out var t) ? t : "";
        public void BeginInit() { }
        public void EndInit() { }
        protected override void Dispose(bool disposing) { if (disposing) provider.Dispose(); base.Dispose(disposing); }
    }
}
