// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
    public enum ToolTipAnchor { Default, Cursor, Object }
    public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    /// <summary>How a value is turned into display text (FormatType + FormatString).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            var f = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
            try { return string.Format(Format ?? System.Globalization.CultureInfo.CurrentCulture, f, value); }
            catch (FormatException) { return Convert.ToString(value); }
        }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Colours, font and text options; the grid and editors paint with the ones set.</summary>
    public class AppearanceObject
    {
        Color backColor, foreColor, borderColor;
        Font font;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; } }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; } }
        public Color BorderColor { get => borderColor; set { borderColor = value; Options.UseBorderColor = true; } }
        /// <summary>The font set, or (unset) the default font the text is drawn with.</summary>
        public Font Font { get => GetFont(); set { font = value; Options.UseFont = true; } }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public void Assign(AppearanceObject other)
        {
            backColor = other.backColor; foreColor = other.foreColor; borderColor = other.borderColor; font = other.font;
            BackColor2 = other.BackColor2; GradientMode = other.GradientMode; Image = other.Image;
            Options.UseBackColor = other.Options.UseBackColor; Options.UseForeColor = other.Options.UseForeColor;
            Options.UseFont = other.Options.UseFont; Options.UseBorderColor = other.Options.UseBorderColor;
            Options.UseTextOptions = other.Options.UseTextOptions; Options.UseImage = other.Options.UseImage;
            TextOptions.HAlignment = other.TextOptions.HAlignment; TextOptions.VAlignment = other.TextOptions.VAlignment;
            TextOptions.WordWrap = other.TextOptions.WordWrap;
        }
        public void Reset() => Assign(new AppearanceObject());
        public Font GetFont() => font ?? Control.DefaultFont;
        /// <summary>
        /// This draws every string vertically centred and ignores TextOptions, unlike DevExpress,
        /// which aligns, wraps and trims text by TextOptions when UseTextOptions is set.
        /// </summary>
        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
            => TextRenderer.DrawText(cache.Graphics, text, GetFont(), bounds, Options.UseForeColor ? foreColor : SystemColors.ControlText, TextFormatFlags.VerticalCenter);
        public void FillRectangle(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            // This fills with BackColor alone, unlike DevExpress, which paints a gradient from
            // BackColor to BackColor2 by GradientMode when BackColor2 is set.
            using (var b = new SolidBrush(backColor)) cache.Graphics.FillRectangle(b, bounds);
        }
    }
    public class SerializableAppearanceObject : AppearanceObject { }
    public class AppearanceDefault : AppearanceObject
    {
        public HorzAlignment HAlignment { get => TextOptions.HAlignment; set { TextOptions.HAlignment = value; Options.UseTextOptions = true; } }
        public VertAlignment VAlignment { get => TextOptions.VAlignment; set { TextOptions.VAlignment = value; Options.UseTextOptions = true; } }
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
    }

    // Tool tips: the items hold their text; the controller shows the plain text with a WinForms ToolTip.
    public abstract class BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; } = "";
        public Image Image { get; set; }
        public int LeftIndent { get; set; }
        public ToolTipItemImageOptions ImageOptions { get; } = new ToolTipItemImageOptions();
        public Appearance.ToolTipAppearance Appearance { get; } = new Appearance.ToolTipAppearance();
    }
    public class ToolTipItemImageOptions { public Image Image { get; set; } public Utils.Svg.SvgImage SvgImage { get; set; } }
    public class ToolTipTitleItem : ToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }
    public class ToolTipItemCollection : System.Collections.ObjectModel.Collection<BaseToolTipItem>
    {
        public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
    }
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public int MaxWidth { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public override string ToString() => string.Join(Environment.NewLine, Items.OfType<ToolTipItem>().Select(i => i.Text));
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public ToolTipControlInfo(object obj, string text, string title, bool immediateToolTip, ToolTipIconType iconType) : this(obj, text, title) { ImmediateToolTip = immediateToolTip; IconType = iconType; }
        public bool ImmediateToolTip { get; set; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipType ToolTipType { get; set; }
    }
    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point point) { SelectedControl = control; ControlMousePosition = point; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Shows tool tips through a WinForms ToolTip.</summary>
    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public static ToolTipController DefaultController { get; } = new ToolTipController();
        public bool AllowHtmlText { get; set; }
        public bool Active { get => tip.Active; set => tip.Active = value; }
        public int AutoPopDelay { get => tip.AutoPopDelay; set => tip.AutoPopDelay = value; }
        public int InitialDelay { get => tip.InitialDelay; set => tip.InitialDelay = value; }
        public int ReshowDelay { get => tip.ReshowDelay; set => tip.ReshowDelay = value; }
        public ToolTipType ToolTipType { get; set; }
        public ToolTipIconType IconType { get; set; }
        public ToolTipLocation ToolTipLocation { get; set; }
        public bool KeepWhileHovered { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        readonly Dictionary<Control, string> titles = new Dictionary<Control, string>();
        public string PaintStyleName { get; set; } = "";
        public void SetToolTip(Control control, string text) => tip.SetToolTip(control, text);
        public string GetToolTip(Control control) => tip.GetToolTip(control);
        /// <summary>
        /// A WinForms ToolTip has a single ToolTipTitle for all its controls, so the last title set
        /// here shows on every tip of this controller, unlike DevExpress, which keeps a title for
        /// each control.
        /// </summary>
        public void SetTitle(Control control, string title) { titles[control] = title; tip.ToolTipTitle = title; }
        public string GetTitle(Control control) => titles.TryGetValue(control, out var t) ? t : "";
        /// <summary>
        /// The super tip is shown as the plain text of its ToolTipItems joined by new lines, unlike
        /// DevExpress, which draws the super tip's titles, images and separators.
        /// </summary>
        public void SetSuperTip(Control control, SuperToolTip superTip) => tip.SetToolTip(control, superTip?.ToString());
        /// <summary>
        /// Both setters do nothing in this stub, unlike DevExpress, which stores the icon type and
        /// the HTML setting for each control.
        /// </summary>
        public void SetToolTipIconType(Control control, ToolTipIconType type) { }
        public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
        public void ShowHint(string text) => ShowHint(text, Cursor.Position);
        public void ShowHint(string text, Point location)
        {
            var f = Form.ActiveForm;
            if (f != null) tip.Show(text, f, f.PointToClient(location), AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }
        public void ShowHint(ToolTipControlInfo info) => ShowHint(info?.Text ?? info?.SuperTip?.ToString() ?? "");
        public void HideHint() { var f = Form.ActiveForm; if (f != null) tip.Hide(f); }
        internal ToolTipControlInfo RaiseGetActiveObjectInfo(Control c, Point p)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(c, p);
            GetActiveObjectInfo?.Invoke(this, e);
            return e.Info;
        }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Extender component: gives each control a SuperTip shown on hover.</summary>
    [ProvideProperty("SuperTip", typeof(Control))]
    public class DefaultToolTipController : Component, IExtenderProvider
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container?.Add(this); }
        public ToolTipController DefaultController { get; } = new ToolTipController();
        public bool CanExtend(object extendee) => extendee is Control;
        readonly Dictionary<Control, SuperToolTip> tips = new Dictionary<Control, SuperToolTip>();
        public SuperToolTip GetSuperTip(Control c) => tips.TryGetValue(c, out var t) ? t : null;
        public void SetSuperTip(Control c, SuperToolTip tip) { tips[c] = tip; DefaultController.SetSuperTip(c, tip); }
        public void SetToolTip(Control c, string text) => DefaultController.SetToolTip(c, text);
        public void SetTitle(Control c, string title) => DefaultController.SetTitle(c, title);
        public void SetAllowHtmlText(Control c, DefaultBoolean value) { }
        public void SetToolTipIconType(Control c, ToolTipIconType type) { }
    }

    public class KeyShortcut
    {
        public KeyShortcut() { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public static KeyShortcut Empty { get; } = new KeyShortcut();
    }

    /// <summary>A list of images, as an ImageList, that designers fill through ImageStream.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        /// <summary>
        /// An ImageStream set here loads no images, unlike DevExpress, which fills Images from the
        /// designer-serialized stream.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }
        public void AddImage(Image image) => Images.Add(image);
        /// <summary>
        /// The name is dropped in this stub, unlike DevExpress, which stores it as the image's key.
        /// </summary>
        public void AddImage(Image image, string name) => Images.Add(image);
        public void BeginInit() { }
        public void EndInit() { }
    }
    [Serializable]
    public class ImageCollectionStreamer { }
    /// <summary>The images of an ImageCollection, each with an optional key.</summary>
    public class ImageCollectionImages : List<Image>
    {
        readonly Dictionary<int, string> keys = new Dictionary<int, string>();
        public void SetKeyName(int index, string name) => keys[index] = name;
        public Image this[string key] => keys.Where(k => k.Value == key).Select(k => k.Key < Count ? this[k.Key] : null).FirstOrDefault();
        public string[] Keys => Enumerable.Range(0, Count).Select(i => keys.TryGetValue(i, out var k) ? k : "").ToArray();
    }

}

namespace DevExpress.Utils.Appearance { public class ToolTipAppearance : DevExpress.Utils.AppearanceObject { } }

namespace DevExpress.Utils.Svg { public class SvgImage { } }

namespace DevExpress.Utils.Drawing
{
    /// <summary>Wraps the Graphics the custom-draw handlers paint on.</summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; }
        /// <summary>
        /// Each call returns a new Pen that this cache does not keep, unlike DevExpress, whose
        /// GraphicsCache caches the pens it hands out and frees them when it is disposed.
        /// </summary>
        public Pen GetPen(Color c) => new Pen(c);
        public Pen GetPen(Color c, int width) => new Pen(c, width);
        public void FillRectangle(Brush b, Rectangle r) => Graphics.FillRectangle(b, r);
        public void FillRectangle(Color c, Rectangle r) { using (var b = new SolidBrush(c)) Graphics.FillRectangle(b, r); }
        public void DrawRectangle(Pen p, Rectangle r) => Graphics.DrawRectangle(p, r);
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) => Graphics.DrawString(s, f, b, r, sf);
        public void DrawImage(Image i, Rectangle r) => Graphics.DrawImage(i, r);
        public void Dispose() { }
    }
    /// <summary>What a row indicator shows: the handlers set DisplayText or ImageIndex.</summary>
    public class IndicatorObjectInfoArgs { public int RowHandle { get; set; } public string DisplayText { get; set; } public Rectangle Bounds { get; set; } public int ImageIndex { get; set; } = -1; public bool IsRowIndicator => RowHandle >= 0; }
}

namespace DevExpress.Utils.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item of the sequence, in order.</summary>
        public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> source, System.Action<T> action)
        {
            foreach (var item in source) action(item);
        }
    }
}
