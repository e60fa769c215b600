// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, TimeSpan, TimeSpanAdvancingCaret }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool IgnoreMaskBlank { get; set; } = true;
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
    }
}

namespace DevExpress.Data.Mask
{
    /// <summary>
    /// These are empty marker types in this stub: ParseText only compares MaskManagerType against
    /// them. The DevExpress classes do the actual masked editing.
    /// </summary>
    public class NumericMaskManager { }
    public class RegExpMaskManager { }
    public class DateTimeMaskManager { }
}
namespace DevExpress.Data.Mask.Internal
{
    using DevExpress.Data.Mask;
    /// <summary>Named mask settings ("mask", "MaskManagerType", ...) as the newer designers write them.</summary>
    public class MaskSettings<T>
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public void Set(string name, object value) => values[name] = value;
        public object Get(string name) => values.TryGetValue(name, out var v) ? v : null;
        public T Get<T>(string name, T defaultValue) => values.TryGetValue(name, out var v) && v is T t ? t : defaultValue;
        public Type MaskManagerType { get => Get("MaskManagerType") as Type; set => Set("MaskManagerType", value); }
        public string MaskExpression { get => Get("mask") as string; set => Set("mask", value); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    using DevExpress.Data.Mask;
    /// <summary>The mask settings of a text editor.</summary>
    public class MaskSettings : Data.Mask.Internal.MaskSettings<MaskType>
    {
        /// <summary>Sets the mask kind T and lets the caller fill its settings.</summary>
        public void Configure<T>(Action<T> configure) where T : Settings, new()
        {
            var t = new T();
            configure?.Invoke(t);
            MaskManagerType = t.ManagerType;
            if (t.MaskExpression != null) MaskExpression = t.MaskExpression;
        }
        public abstract class Settings { public string MaskExpression { get; set; } internal abstract Type ManagerType { get; } }
        public class DateTime : Settings { internal override Type ManagerType => typeof(DateTimeMaskManager); }
        public class Numeric : Settings { internal override Type ManagerType => typeof(NumericMaskManager); }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, shared by a standalone editor (its Properties) and by grid columns (ColumnEdit).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem() { }
        public string Name { get; set; } = "";
        public bool AutoHeight { get; set; } = true;
        bool _readOnly;
        public bool ReadOnly { get => _readOnly; set { _readOnly = value; OnChanged(); } }
        public bool AllowMouseWheel { get; set; } = true;
        public object Tag { get; set; }
        string _nullText = "";
        public string NullText { get => _nullText; set { _nullText = value; OnChanged(); } }
        public BorderStyles BorderStyle { get; set; }
        public AccessibleRole AccessibleRole { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public BaseEdit OwnerEdit { get; internal set; }
        /// <summary>Raised when a setting the editor shows changes, so the editor redraws itself.</summary>
        internal event EventHandler Changed;
        protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event EventHandler Leave;
        public event EventHandler Enter;
        public event CancelEventHandler Validating;
        public virtual string EditorTypeName => "TextEdit";
        /// <summary>
        /// These four methods are empty in this stub, so every setter that calls OnChanged raises
        /// Changed at once, even between BeginUpdate and EndUpdate; DevExpress holds those
        /// notifications until the outermost EndUpdate.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        /// <summary>
        /// This stub copies only ReadOnly, AutoHeight and NullText, so formats, appearances,
        /// EditValueChanged and the other events stay at their defaults on a Clone. DevExpress's
        /// Assign carries all the settings and handlers over.
        /// </summary>
        public virtual void Assign(RepositoryItem item) { ReadOnly = item.ReadOnly; AutoHeight = item.AutoHeight; NullText = item.NullText; }
        /// <summary>A new item of this type with this one's settings and event handlers (a shallow copy, as the library's).</summary>
        public virtual object Clone() { var copy = (RepositoryItem)Activator.CreateInstance(GetType()); copy.Assign(this); return copy; }
        /// <summary>Makes a standalone editor with these settings (the grid edits its cells with it).</summary>
        public virtual BaseEdit CreateEditor() => new TextEdit();
        internal BaseEdit CreateBoundEditor()
        {
            var e = CreateEditor();
            e.AttachRepositoryItem(this);
            return e;
        }
        public virtual string GetDisplayText(object editValue) => GetDisplayText(DisplayFormat, editValue);
        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            string text = (editValue == null || editValue is DBNull) ? NullText : format.GetDisplayText(editValue);
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(editValue, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            if (EditValueChanging == null) return true;
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging(sender, e);
            return !e.Cancel;
        }
        internal void RaiseClick(object sender) => Click?.Invoke(sender, EventArgs.Empty);
        internal void RaiseDoubleClick(object sender) => DoubleClick?.Invoke(sender, EventArgs.Empty);
        internal void RaiseKeyDown(object sender, KeyEventArgs e) => KeyDown?.Invoke(sender, e);
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) => KeyPress?.Invoke(sender, e);
        internal void RaiseEnter(object sender) => Enter?.Invoke(sender, EventArgs.Empty);
        internal void RaiseLeave(object sender) => Leave?.Invoke(sender, EventArgs.Empty);
        internal void RaiseValidating(object sender, CancelEventArgs e) => Validating?.Invoke(sender, e);
        internal object RaiseParse(object sender, object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value); ParseEditValue(sender, e); return e.Value;
        }
        internal object RaiseFormat(object sender, object value)
        {
            if (FormatEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value); FormatEditValue(sender, e); return e.Value;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
        int _maxLength;
        public int MaxLength { get => _maxLength; set { _maxLength = value; OnChanged(); } }
        char _passwordChar;
        public char PasswordChar { get => _passwordChar; set { _passwordChar = value; OnChanged(); } }
        bool _useSystemPasswordChar;
        public bool UseSystemPasswordChar { get => _useSystemPasswordChar; set { _useSystemPasswordChar = value; OnChanged(); } }
        CharacterCasing _characterCasing;
        public CharacterCasing CharacterCasing { get => _characterCasing; set { _characterCasing = value; OnChanged(); } }
        public string NullValuePrompt { get; set; } = "";
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        public ShowNullValuePromptOptions ShowNullValuePrompt { get; set; }
        public Color NullValuePromptForeColor { get; set; }
        public bool ShowMenu { get; set; } = true;
        public Controls.ContextImageOptions ContextImageOptions { get; } = new Controls.ContextImageOptions();
        public override BaseEdit CreateEditor() => new TextEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemTextEdit source)) return;
            // Only the mask type, EditMask, UseMaskAsDisplayFormat and MaxLength are copied here,
            // so password, casing and null-prompt settings stay at their defaults on a copy,
            // unlike in DevExpress.
            Mask.MaskType = source.Mask.MaskType; Mask.EditMask = source.Mask.EditMask; Mask.UseMaskAsDisplayFormat = source.Mask.UseMaskAsDisplayFormat; MaxLength = source.MaxLength;
        }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (format.FormatType == FormatType.None && Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && editValue != null && !(editValue is DBNull))
                return base.GetDisplayText(new FormatInfo { FormatType = FormatType.Numeric, FormatString = Mask.EditMask }, editValue);
            return base.GetDisplayText(format, editValue);
        }
        /// <summary>Turns typed text into the value the mask stands for (a number for numeric masks, a date for date masks).</summary>
        internal object ParseText(string text)
        {
            var type = Mask.MaskType;
            var mgr = MaskSettings.MaskManagerType;
            if (mgr == typeof(Data.Mask.NumericMaskManager)) type = MaskType.Numeric;
            if (mgr == typeof(Data.Mask.DateTimeMaskManager)) type = MaskType.DateTime;
            if (string.IsNullOrEmpty(text)) return type == MaskType.None || type == MaskType.Numeric || type == MaskType.RegEx || type == MaskType.Regular || type == MaskType.Simple ? text : null;
            if (type == MaskType.Numeric)
            {
                var s = new string(text.Where(c => char.IsDigit(c) || c == '-' || c == ',' || c == '.').ToArray());
                // This stub parses with the current culture and does not consult Mask.Culture,
                // which DevExpress masks use when it is set. For example, with a comma decimal
                // culture, "1.234,5" gives 1234.5.
                if (decimal.TryParse(s, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.CurrentCulture, out var d)) return d;
                return null;
            }
            if (type == MaskType.DateTime || type == MaskType.DateTimeAdvancingCaret)
                return DateTime.TryParse(text, out var dt) ? (object)dt : null;
            return text;
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        TextEditStyles _textEditStyle;
        public TextEditStyles TextEditStyle { get => _textEditStyle; set { _textEditStyle = value; OnChanged(); } }
        public BorderStyles ButtonsStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        public RepositoryItemButtonEdit() { Buttons.Add(new EditorButton()); }
        public override BaseEdit CreateEditor() => new ButtonEdit();
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemButtonEdit source)) return;
            Buttons.Clear();
            foreach (var b in source.Buttons) Buttons.Add(new EditorButton(b.Kind) { Caption = b.Caption, Width = b.Width, Enabled = b.Enabled, Visible = b.Visible, IsLeft = b.IsLeft, Tag = b.Tag, ToolTip = b.ToolTip, ImageOptions = b.ImageOptions });
            TextEditStyle = source.TextEditStyle; ButtonClick = source.ButtonClick; ButtonPressed = source.ButtonPressed;
        }
        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            // This stub raises both events together, ButtonPressed first. In DevExpress,
            // ButtonPressed comes when the mouse button goes down and ButtonClick when it is
            // released over the button.
            ButtonPressed?.Invoke(sender, new ButtonPressedEventArgs(button));
            ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public bool ShowDropDown { get; set; } = true;
        public Size PopupFormSize { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) => Popup?.Invoke(sender, EventArgs.Empty);
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) => CloseUp?.Invoke(sender, e);
        /// <summary>
        /// This stub always reports PopupCloseMode.Normal; DevExpress passes the way the popup
        /// actually closed, such as Cancel or Immediate.
        /// </summary>
        internal void RaiseClosed(object sender) => Closed?.Invoke(sender, new ClosedEventArgs(PopupCloseMode.Normal));
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool AutoComplete { get; set; } = true;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public override BaseEdit CreateEditor() => new ComboBoxEdit();
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); SelectedValueChanged?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public override BaseEdit CreateEditor() => new ImageComboBoxEdit();
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            var item = Items.GetItem(editValue);
            return item != null ? item.Description : base.GetDisplayText(format, editValue);
        }
    }

    /// <summary>Lists the rows of a data source; shows DisplayMember, holds ValueMember.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public int DropDownRows { get; set; } = 7;
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; } = true;
        public int PopupWidth { get; set; }
        public bool ImmediatePopup { get; set; }
        public SearchMode SearchMode { get; set; }
        public event ProcessNewValueEventHandler ProcessNewValue;
        internal IList GetRows()
        {
            var src = DataSource;
            if (src is IListSource ls) src = ls.GetList();
            return src as IList ?? (src is IEnumerable en ? en.Cast<object>().ToList() : new List<object>());
        }
        internal static object GetMember(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            var p = TypeDescriptor.GetProperties(row)[member];
            return p != null ? p.GetValue(row) : null;
        }
        public object GetRowByKeyValue(object keyValue)
        {
            foreach (var row in GetRows())
                if (Equals(Norm(GetMember(row, ValueMember)), Norm(keyValue))) return row;
            return null;
        }
        internal static object Norm(object v) => v == null || v is DBNull ? null : (v is IConvertible && !(v is string) && !(v is DateTime) && !(v is bool) ? (object)Convert.ToDecimal(v) : v);
        public object GetKeyValue(int index) { var r = GetRows(); return index >= 0 && index < r.Count ? GetMember(r[index], ValueMember) : null; }
        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            var row = GetRowByKeyValue(editValue);
            if (row != null) return Convert.ToString(GetMember(row, string.IsNullOrEmpty(DisplayMember) ? ValueMember : DisplayMember));
            return base.GetDisplayText(format, editValue);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public BestFitMode BestFitMode { get; set; }
        public int GetDataSourceRowIndex(string fieldName, object value)
        {
            var r = GetRows();
            for (int i = 0; i < r.Count; i++) if (Equals(Norm(GetMember(r[i], fieldName)), Norm(value))) return i;
            return -1;
        }
        public void PopulateColumns()
        {
            Columns.Clear();
            var r = GetRows();
            var props = r is ITypedList tl ? tl.GetItemProperties(null) : (r.Count > 0 ? TypeDescriptor.GetProperties(r[0]) : null);
            if (props != null) foreach (PropertyDescriptor p in props) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
        /// <summary>
        /// This method is empty because this stub reads DataSource anew on every GetRows call.
        /// DevExpress uses it to finish pending initialization before the data is read.
        /// </summary>
        public void ForceInitialize() { }
        public override BaseEdit CreateEditor() => new LookUpEdit();
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "d"; }
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
        public DateTime NullDate { get; set; } = DateTime.MinValue;
        public VistaCalendarViewStyle VistaCalendarViewStyle { get; set; }
        public CalendarView CalendarView { get; set; }
        public DateOnError DateOnError { get; set; }
        public override BaseEdit CreateEditor() => new DateEdit();
    }

    public class BaseRepositoryItemCheckEdit : RepositoryItem
    {
        string _caption = "";
        public string Caption { get => _caption; set { _caption = value; OnChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);
        internal bool IsChecked(object v) => v != null && !(v is DBNull) && (Equals(v, ValueChecked) || (v is bool b && b) || (ValueChecked != null && Convert.ToString(v) == Convert.ToString(ValueChecked)));
        public override string GetDisplayText(FormatInfo format, object editValue) => IsChecked(editValue) ? "Checked" : "Unchecked";
        public override BaseEdit CreateEditor() => new CheckEdit();
    }
    public class RepositoryItemCheckEdit : BaseRepositoryItemCheckEdit { }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public override BaseEdit CreateEditor() => new MemoEdit();
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); Buttons.Add(new EditorButton(ButtonPredefines.SpinDown)); }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public override BaseEdit CreateEditor() => new SpinEdit();
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureSizeMode SizeMode { get; set; }
        public bool ShowMenu { get; set; } = true;
        public PictureStoreMode PictureStoreMode { get; set; }
        public override BaseEdit CreateEditor() => new PictureEdit();
        public override string GetDisplayText(FormatInfo format, object editValue) => "";
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public bool PercentView { get; set; } = true;
        public Color StartColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public event EventHandler PositionChanged;
        internal void RaisePositionChanged(object sender) => PositionChanged?.Invoke(sender, EventArgs.Empty);
        public override BaseEdit CreateEditor() => new ProgressBarControl();
    }
    public class RepositoryItemMarqueeProgressBar : RepositoryItemProgressBar { }

    /// <summary>Check-box list in a drop-down; the value is the checked values joined by SeparatorChar.</summary>
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        object dataSource;
        /// <summary>The rows the items are made of: a new list makes the items again (a report reopened lists its own revenue types).</summary>
        public object DataSource { get => dataSource; set { dataSource = value; Items.Clear(); } }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public bool ShowButtons { get; set; } = true;
        public CheckedListBoxItemCollection GetItems() => Items;
        public override BaseEdit CreateEditor() => new CheckedComboBoxEdit();
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public bool SingleClick { get; set; }
        public string Caption { get; set; }
        public event OpenLinkEventHandler OpenLink;
        internal void RaiseOpenLink(object sender, object value) => OpenLink?.Invoke(sender, new OpenLinkEventArgs(value));
        public override BaseEdit CreateEditor() => new HyperLinkEdit();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        public override BaseEdit CreateEditor() => new RadioGroup();
        public override string GetDisplayText(FormatInfo format, object editValue) => Items.FirstOrDefault(i => Equals(i.Value, editValue))?.Description ?? base.GetDisplayText(format, editValue);
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override BaseEdit CreateEditor() => new TimeEdit();
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public bool StoreColorAsInteger { get; set; }
        public bool ShowColorDialog { get; set; } = true;
        public ColorText ColorText { get; set; }
        public event EventHandler ColorChanged;
        internal void RaiseColorChanged(object sender) => ColorChanged?.Invoke(sender, EventArgs.Empty);
        public override BaseEdit CreateEditor() => new ColorEdit();
    }

    /// <summary>The repository items a grid owns.</summary>
    public class RepositoryItemCollection : System.Collections.ObjectModel.Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public RepositoryItem this[string name] => this.FirstOrDefault(i => i.Name == name);
    }
    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container?.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
