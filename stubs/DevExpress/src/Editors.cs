// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Which views a date editor's calendar offers (YearView: months of a year, for month/year dates).</summary>
    public enum VistaCalendarViewStyle { Default, YearView }

    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
    public enum ShowNullValuePromptOptions { Default = 0, EmptyValue = 1, NullValue = 2, EditorFocused = 4, EditorReadOnly = 8 }

    /// <summary>Base of the controls: look-and-feel, tool tips; a transparent back colour shows the parent.</summary>
    public class BaseControl : Control, ISupportInitialize
    {
        public BaseControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        /// <summary>
        /// ToolTipController, ToolTipTitle, ToolTipIconType and SuperTip are only stored in this
        /// stub, and only TextEdit shows the plain ToolTip, through a WinForms ToolTip on its box;
        /// DevExpress shows the title, icon and super tip in the editor's hint.
        /// </summary>
        public ToolTipController ToolTipController { get; set; }
        public virtual string ToolTip { get; set; } = "";
        public string ToolTipTitle { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
    }

    /// <summary>Base of the editors: holds EditValue, its settings in Properties, and raises the value events through them.</summary>
    public class BaseEdit : BaseControl
    {
        RepositoryItem properties;
        object editValue;
        object oldEditValue;
        protected bool Updating;
        public BaseEdit() { SetStyle(ControlStyles.Selectable, true); }
        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        public RepositoryItem Properties => properties ?? (properties = InitProperties(CreateRepositoryItem()));
        RepositoryItem InitProperties(RepositoryItem item) { item.OwnerEdit = this; item.Changed += OnItemChanged; return item; }
        void OnItemChanged(object sender, EventArgs e) { if (!IsDisposed) OnPropertiesChanged(); }
        internal void AttachRepositoryItem(RepositoryItem item) { if (properties != null) properties.Changed -= OnItemChanged; properties = item; item.Changed += OnItemChanged; OnPropertiesChanged(); }
        protected override void Dispose(bool disposing) { if (disposing && properties != null) properties.Changed -= OnItemChanged; base.Dispose(disposing); }
        protected virtual void OnPropertiesChanged() { }
        // Mono's ShowDialog disables and re-enables the owner form through its Enabled (Windows disables only its window),
        // so an editor raises no EnabledChanged when only its form's Enabled turned (UserFieldCreationForm clears its
        // description on EnabledChanged: any message box wiped it).
        bool formEnabled = true;
        protected override void OnParentEnabledChanged(EventArgs e)
        {
            var form = FindForm();
            var formToggled = form != null && form.Enabled != formEnabled && XtraGrid.Views.Base.RepositoryItemCell.OnMono;
            if (form != null) formEnabled = form.Enabled;
            if (!formToggled) base.OnParentEnabledChanged(e);
        }
        public virtual string EditorTypeName => GetType().Name;
        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                oldEditValue = editValue;
                editValue = value;
                OnEditValueChanged();
            }
        }
        public bool IsModified { get; set; }
        /// <summary>The value a grid hands its in-place editor as it shows it: no change of the user's, no change events.</summary>
        internal void InitEditValue(object value) { oldEditValue = editValue; editValue = value; RefreshDisplay(); }
        public bool EnterMoveNextControl { get; set; }
        public bool InplaceType { get; internal set; }
        public virtual bool ReadOnly { get => Properties.ReadOnly; set { Properties.ReadOnly = value; OnPropertiesChanged(); } }
        /// <summary>
        /// Stored only: this stub builds and styles no popup menu from it, whereas DevExpress
        /// styles the editor's popup menus through the menu manager.
        /// </summary>
        public object MenuManager { get; set; }
        public string ErrorText { get => errorText; set { errorText = value; ErrorIcon.SetError(this, value); } }
        string errorText = "";
        static readonly ErrorProvider ErrorIcon = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        public BorderStyles BorderStyle { get => Properties.BorderStyle; set => Properties.BorderStyle = value; }
        /// <summary>Sets the value as the user would: raises EditValueChanging (which may cancel) and then EditValueChanged.</summary>
        protected void SetEditValueFromUser(object value)
        {
            if (Equals(editValue, value)) return;
            if (!Properties.RaiseEditValueChanging(this, editValue, value)) { RefreshDisplay(); return; }
            IsModified = true;
            EditValue = Properties.RaiseParse(this, value);
        }
        protected virtual void OnEditValueChanged()
        {
            RefreshDisplay();
            Properties.RaiseEditValueChanged(this);
        }
        public virtual void RefreshDisplay() { }
        public virtual void Reset() => EditValue = null;
        public virtual void SelectAll() { }
        public void RefreshEditValue() => RefreshDisplay();
        public override string Text { get => GetText(); set => SetText(value); }
        protected virtual string GetText() => Properties.GetDisplayText(Properties.DisplayFormat, Properties.RaiseFormat(this, EditValue));
        protected virtual void SetText(string value) => EditValue = value;
        public override string ToString() => Text;
        public event EventHandler EditValueChanged { add => Properties.EditValueChanged += value; remove => Properties.EditValueChanged -= value; }
        public event ChangingEventHandler EditValueChanging { add => Properties.EditValueChanging += value; remove => Properties.EditValueChanging -= value; }
        public event ConvertEditValueEventHandler FormatEditValue { add => Properties.FormatEditValue += value; remove => Properties.FormatEditValue -= value; }
        public event ConvertEditValueEventHandler ParseEditValue { add => Properties.ParseEditValue += value; remove => Properties.ParseEditValue -= value; }
        public event CustomDisplayTextEventHandler CustomDisplayText { add => Properties.CustomDisplayText += value; remove => Properties.CustomDisplayText -= value; }
        public event EventHandler Modified;
        /// <summary>Forwards the inner control's input events to this editor, so handlers attached to the editor see them.</summary>
        protected void Forward(Control inner)
        {
            inner.KeyDown += (s, e) => { OnKeyDown(e); Properties.RaiseKeyDown(this, e); if (e.KeyCode == Keys.Enter && EnterMoveNextControl) Parent?.SelectNextControl(this, true, true, true, true); };
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => { OnKeyPress(e); Properties.RaiseKeyPress(this, e); };
            inner.Click += (s, e) => { OnClick(e); Properties.RaiseClick(this); };
            inner.DoubleClick += (s, e) => { OnDoubleClick(e); Properties.RaiseDoubleClick(this); };
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.MouseUp += (s, e) => OnMouseUp(e);
            inner.MouseMove += (s, e) => OnMouseMove(e);
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Properties.RaiseEnter(this); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); Properties.RaiseLeave(this); }
        protected override void OnValidating(CancelEventArgs e) { base.OnValidating(e); Properties.RaiseValidating(this, e); }
        internal void RaiseModified() => Modified?.Invoke(this, EventArgs.Empty);
    }
    public enum ErrorType { Default, None, Information, Warning, Critical, User1 }

    /// <summary>Text editor on a TextBox; numeric/date masks give a number/date EditValue; shows DisplayFormat when not focused.</summary>
    public class TextEdit : BaseEdit
    {
        protected readonly TextBox Box = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
        protected readonly Panel Host = new Panel { Dock = DockStyle.Fill };
        public TextEdit()
        {
            Size = new Size(100, 20);
            Box.Dock = DockStyle.Fill;
            Host.Controls.Add(Box);
            Controls.Add(Host);
            Forward(Box);
            Box.TextChanged += (s, e) => { if (!Updating) { typing = true; try { OnBoxTextChanged(); } finally { typing = false; } } OnTextChanged(EventArgs.Empty); };
            Box.GotFocus += (s, e) => { ShowEditText(); };
            Box.LostFocus += (s, e) => RefreshDisplay();
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected virtual void OnBoxTextChanged()
        {
            SetEditValueFromUser(Properties.ParseText(Box.Text));
        }
        protected override void OnPropertiesChanged() { ApplyProperties(); RefreshDisplay(); }
        protected virtual void ApplyProperties()
        {
            var p = Properties;
            Box.ReadOnly = p.ReadOnly || (p is RepositoryItemButtonEdit b && b.TextEditStyle != TextEditStyles.Standard);
            if (p.MaxLength > 0) Box.MaxLength = p.MaxLength;
            if (p.PasswordChar != '\0') Box.PasswordChar = p.PasswordChar;
            Box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            Box.CharacterCasing = p.CharacterCasing;
            if (p.Appearance.Options.UseFont && p.Appearance.Font != null) Box.Font = p.Appearance.Font;
            if (p.Appearance.Options.UseBackColor) Box.BackColor = p.Appearance.BackColor;
            if (p.Appearance.Options.UseForeColor) Box.ForeColor = p.Appearance.ForeColor;
            Box.TextAlign = p.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : p.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
        }
        protected override void OnCreateControl() { base.OnCreateControl(); ApplyProperties(); RefreshDisplay(); }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); }
        bool typing;
        /// <summary>A focused box shows a value given by code as it is edited; what the user is typing is not rewritten.</summary>
        public override void RefreshDisplay()
        {
            if (!Box.Focused || Properties.ReadOnly) SetBoxText(GetText());
            else if (!typing) ShowEditText();
        }
        protected void ShowEditText()
        {
            if (Properties.ReadOnly) return;
            var v = EditValue;
            string t = v is string s && !(Properties is RepositoryItemImageComboBox) ? s : Properties.EditFormat.FormatType != FormatType.None ? Properties.EditFormat.GetDisplayText(v) : v is decimal || v is double || v is float ? Convert.ToString(v) : GetText();
            SetBoxText(t);
        }
        protected void SetBoxText(string t) { Updating = true; try { if (Box.Text != t) Box.Text = t; } finally { Updating = false; } }
        protected override string GetText() => Properties.GetDisplayText(Properties.DisplayFormat, Properties.RaiseFormat(this, EditValue));
        protected override void SetText(string value) { EditValue = Properties.ParseText(value); }
        public override void SelectAll() => Box.SelectAll();
        /// <summary>A character typed into the box from outside it (the key that opened a grid's cell editor).</summary>
        internal void TypeChar(char c) { if (!Box.ReadOnly) Box.SelectedText = c.ToString(); }
        public int SelectionStart { get => Box.SelectionStart; set => Box.SelectionStart = value; }
        public int SelectionLength { get => Box.SelectionLength; set => Box.SelectionLength = value; }
        public string SelectedText { get => Box.SelectedText; set => Box.SelectedText = value; }
        public void Select(int start, int length) => Box.Select(start, length);
        public void DeselectAll() => Box.DeselectAll();
        public void Copy() => Box.Copy();
        public void Paste() => Box.Paste();
        public void Cut() => Box.Cut();
        public void ScrollToCaret() => Box.ScrollToCaret();
        public new bool Focus() => Box.Visible ? Box.Focus() : base.Focus();
        public override bool Focused => Box.Focused || base.Focused;
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (!Box.Focused) Box.Focus(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); Box.Font = Font; }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); Box.Enabled = Enabled; }
        protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); Box.BackColor = BackColor; }
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); Box.ForeColor = ForeColor; }
        public override string ToolTip { get => base.ToolTip; set { base.ToolTip = value; Tip.SetToolTip(Box, value); } }
        static readonly System.Windows.Forms.ToolTip Tip = new System.Windows.Forms.ToolTip();
    }

    /// <summary>Text editor with buttons at its right; a click raises ButtonClick with the button.</summary>
    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        bool wired;
        public ButtonEdit()
        {
            Host.Controls.Add(buttonPanel);
            Box.BringToFront();
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
        public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (!wired) { wired = true; Properties.Buttons.Changed += (s, e) => BuildButtons(); }
            BuildButtons();
        }
        void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (var b in Properties.Buttons.Where(x => x.Visible))
            {
                var btn = new System.Windows.Forms.Button
                {
                    Text = b.DisplayCaption(), Image = b.Image, Enabled = b.Enabled && Enabled, Tag = b, FlatStyle = FlatStyle.Flat,
                    Width = b.Width > 0 ? b.Width : 20, Height = Math.Max(18, Height - 2), Margin = Padding.Empty, TabStop = false
                };
                btn.Click += (s, e) => { Box.Focus(); PerformClick((EditorButton)((Control)s).Tag); }; // the box takes the focus: the button never holds it
                if (b.Image == null)
                {
                    // The glyph is drawn centred: a narrow flat button would clip its text.
                    var glyph = btn.Text; btn.Text = "";
                    btn.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, glyph, btn.Font, btn.ClientRectangle, btn.Enabled ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                }
                buttonPanel.Controls.Add(btn);
            }
        }
        public virtual void PerformClick(EditorButton button)
        {
            if (button == null || !Enabled) return;
            if (Properties.ReadOnly && !(button.Kind == ButtonPredefines.Glyph || button.Kind == ButtonPredefines.Ellipsis || button.Kind == ButtonPredefines.Search)) return;
            Properties.RaiseButtonClick(this, button);
            OnButtonClicked(button);
        }
        protected virtual void OnButtonClicked(EditorButton button) { }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); foreach (Control c in buttonPanel.Controls) c.Enabled = Enabled && ((EditorButton)c.Tag).Enabled; }
    }

    /// <summary>Editor with a drop-down: the combo button opens the popup the subclass builds.</summary>
    public abstract class PopupBaseEdit : ButtonEdit
    {
        /// <summary>
        /// The popup. Mono's Show gives it the application's keyboard capture, which a click on its item gives back and Close
        /// does not (hidden, it took every key typed after a pick): it closes as that click does. The list it shows takes the
        /// focus and the keys the capture gives the drop first (arrows, Enter; Esc closes the drop; a function key is kept from
        /// it: Mono's list searches its items by the key's code as a letter, F4 went to 's'); closed, it hands the focus
        /// back to the editor, which keeps the keys after a pick (Tab, Enter).
        /// </summary>
        sealed class Drop : ToolStripDropDown
        {
            public void CloseGivingKeysBack() { OnItemClicked(new ToolStripItemClickedEventArgs(Items[0])); Close(); }
            protected override bool ProcessDialogKey(Keys keyData) => (keyData & Keys.KeyCode) >= Keys.F1 && (keyData & Keys.KeyCode) <= Keys.F24 || (keyData == Keys.Escape || !ContainsFocus) && base.ProcessDialogKey(keyData);
        }
        Drop drop;
        public PopupBaseEdit()
        {
            Box.Click += (s, e) => { if (Properties.TextEditStyle == TextEditStyles.DisableTextEditor && !Properties.ReadOnly) ShowPopup(); };
            Box.PreviewKeyDown += (s, e) => { if (e.Alt && e.KeyCode == Keys.Down) e.IsInputKey = true; }; // not the form's arrow key moving the focus on
            Box.KeyDown += (s, e) => { if (e.Alt && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) ShowPopup(); };
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        public event CancelEventHandler QueryPopUp { add => Properties.QueryPopUp += value; remove => Properties.QueryPopUp -= value; }
        public event EventHandler Popup { add => Properties.Popup += value; remove => Properties.Popup -= value; }
        public event CloseUpEventHandler CloseUp { add => Properties.CloseUp += value; remove => Properties.CloseUp -= value; }
        public event ClosedEventHandler Closed { add => Properties.Closed += value; remove => Properties.Closed -= value; }
        public bool IsPopupOpen => drop != null && drop.Visible;
        protected override void OnButtonClicked(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) { if (IsPopupOpen) ClosePopup(); else ShowPopup(); }
        }
        protected abstract Control CreatePopupControl();
        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly || !Enabled || !Properties.RaiseQueryPopUp(this)) return;
            var content = CreatePopupControl();
            if (content == null) return;
            drop = new Drop { Padding = Padding.Empty, AutoClose = Properties.CloseOnOuterMouseClick };
            var host = new ToolStripControlHost(content) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = content.Size };
            content.SizeChanged += (s, e) => { host.Size = content.Size; content.Location = Point.Empty; }; // the drop's font, given as it shows, resizes a calendar: the drop holds it whole
            drop.Items.Add(host);
            drop.Closing += (s, e) => { if (e.CloseReason == ToolStripDropDownCloseReason.Keyboard && drop == s) { e.Cancel = true; ClosePopup(); } }; // Esc: closed as a pick closes it, handing the keys back
            drop.Closed += (s, e) => { if (drop == s) { drop = null; if (((Control)s).ContainsFocus) Focus(); } Properties.RaiseClosed(this); }; // closed by a click outside it on no control that takes the focus (a grid's scroll bar): its hidden list kept the focus and the keys
            Properties.RaisePopup(this);
            drop.Show(this, new Point(0, Height));
            content.Focus();
        }
        /// <summary>Closes the popup accepting value.</summary>
        protected void AcceptPopupValue(object value)
        {
            var e = new CloseUpEventArgs(value);
            Properties.RaiseCloseUp(this, e);
            ClosePopup();
            if (e.AcceptValue) SetEditValueFromUser(e.Value);
            if (Box.Focused) ShowEditText(); // the focus handed back showed the old value: the pick shows at once
        }
        public virtual void ClosePopup() { if (drop != null) { var d = drop; drop = null; var focused = d.ContainsFocus; d.CloseGivingKeysBack(); if (focused) Focus(); } }
        public void RefreshEditValue() => RefreshDisplay();
    }

    /// <summary>Drop-down list of Properties.Items; the value is the item picked or typed.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit() { }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        public event EventHandler SelectedIndexChanged { add => Properties.SelectedIndexChanged += value; remove => Properties.SelectedIndexChanged -= value; }
        public event EventHandler SelectedValueChanged { add => Properties.SelectedValueChanged += value; remove => Properties.SelectedValueChanged -= value; }
        protected virtual IList ListItems => Properties.Items;
        public int SelectedIndex
        {
            get { var items = ListItems; for (int i = 0; i < items.Count; i++) if (Equals(ItemValue(items[i]), EditValue)) return i; return -1; }
            set { var items = ListItems; EditValue = value >= 0 && value < items.Count ? ItemValue(items[value]) : null; }
        }
        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? ListItems[i] : EditValue; }
            set => EditValue = ItemValue(value);
        }
        protected virtual object ItemValue(object item) => item;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Properties.RaiseSelectedIndexChanged(this); }
        protected override void OnBoxTextChanged() => SetEditValueFromUser(Box.Text);
        protected override Control CreatePopupControl()
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Font = Font, BackColor = SystemColors.Window };
            foreach (var i in ListItems) list.Items.Add(i);
            list.Size = new Size(Math.Max(Width, 80), Math.Max(1, Math.Min(ListItems.Count, Properties.DropDownRows)) * list.ItemHeight + 4);
            list.SelectedIndex = Math.Min(SelectedIndex, list.Items.Count - 1);
            list.MouseClick += (s, e) => { if (list.SelectedIndex >= 0) AcceptPopupValue(ItemValue(list.SelectedItem)); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && list.SelectedIndex >= 0) AcceptPopupValue(ItemValue(list.SelectedItem)); else if (e.KeyCode == Keys.Escape) ClosePopup(); else if (e.KeyCode == Keys.Down && list.SelectedIndex < 0 && list.Items.Count > 0) { list.SelectedIndex = 0; e.Handled = true; } }; // none selected: Mono's mark on item 0 made Down skip it
            return list;
        }
    }

    /// <summary>
    /// The drop-down list this inherits is a plain ListBox, so in this stub items show as text with
    /// no image, unlike DevExpress's ImageComboBoxEdit, which draws each item's image beside its
    /// description.
    /// </summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemImageComboBox();
        public new RepositoryItemImageComboBox Properties => (RepositoryItemImageComboBox)base.Properties;
        protected override IList ListItems => Properties.Items;
        protected override object ItemValue(object item) => item is ImageComboBoxItem i ? i.Value : item;
        /// <summary>A list of values: text typed picks the item it is the description of; text of no item is not taken.</summary>
        protected override void OnBoxTextChanged() { var item = Properties.Items.FirstOrDefault(i => string.Equals(i.Description, Box.Text, StringComparison.CurrentCultureIgnoreCase)); if (item != null) SetEditValueFromUser(item.Value); }
    }

    /// <summary>Look-up editor: lists DataSource rows showing DisplayMember; EditValue is the ValueMember of the row picked.</summary>
    public class LookUpEditBase : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEditBase();
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
        public event ProcessNewValueEventHandler ProcessNewValue { add => Properties.ProcessNewValue += value; remove => Properties.ProcessNewValue -= value; }
        protected override void OnBoxTextChanged() { }
        /// <summary>The value is picked from the list: the text box only shows it.</summary>
        protected override void ApplyProperties() { base.ApplyProperties(); Box.ReadOnly = true; Box.BackColor = Enabled && !Properties.ReadOnly ? SystemColors.Window : SystemColors.Control; }
        public LookUpEditBase() { Box.Click += (s, e) => { if (!IsPopupOpen && !Properties.ReadOnly) ShowPopup(); }; }
        public object GetSelectedDataRow() => Properties.GetRowByKeyValue(EditValue);
        public int ItemIndex
        {
            get { var r = Properties.GetRows(); var row = GetSelectedDataRow(); return row == null ? -1 : r.IndexOf(row); }
            set { EditValue = Properties.GetKeyValue(value); }
        }
        public new object SelectedText => Text;
        /// <summary>
        /// The popup here is a single-column ListBox of DisplayMember texts with no column headers,
        /// unlike the multi-column popup of DevExpress's LookUpEdit.
        /// </summary>
        protected override Control CreatePopupControl()
        {
            var rows = Properties.GetRows();
            var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Font = Font, BackColor = SystemColors.Window };
            foreach (var r in rows) list.Items.Add(new RowItem(r, Convert.ToString(RepositoryItemLookUpEditBase.GetMember(r, string.IsNullOrEmpty(Properties.DisplayMember) ? Properties.ValueMember : Properties.DisplayMember))));
            list.Size = new Size(Math.Max(Width, Properties.PopupWidth > 0 ? Properties.PopupWidth : 80), Math.Max(1, Math.Min(rows.Count, Math.Max(Properties.DropDownRows, 7))) * list.ItemHeight + 4);
            var cur = GetSelectedDataRow();
            for (int i = 0; i < list.Items.Count; i++) if (ReferenceEquals(((RowItem)list.Items[i]).Row, cur)) list.SelectedIndex = i;
            void accept() { if (list.SelectedItem is RowItem ri) AcceptPopupValue(RepositoryItemLookUpEditBase.GetMember(ri.Row, Properties.ValueMember)); }
            list.MouseClick += (s, e) => accept();
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) accept(); else if (e.KeyCode == Keys.Escape) ClosePopup(); };
            return list;
        }
        class RowItem { public RowItem(object row, string text) { Row = row; Text = text; } public object Row; public string Text; public override string ToString() => Text; }
    }
    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
    }

    /// <summary>Date editor: type a date or pick it from a calendar; EditValue is a DateTime or null.</summary>
    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime
        {
            get => EditValue is DateTime d ? d : EditValue != null && DateTime.TryParse(Convert.ToString(EditValue), out var p) ? p : DateTime.MinValue;
            set => EditValue = value;
        }
        public event EventHandler DateTimeChanged { add => Properties.EditValueChanged += value; remove => Properties.EditValueChanged -= value; }
        protected override void OnBoxTextChanged()
        {
            if (string.IsNullOrWhiteSpace(Box.Text)) SetEditValueFromUser(null);
            else if (DateTime.TryParse(Box.Text, out var d)) SetEditValueFromUser(d);
        }
        protected override Control CreatePopupControl()
        {
            var cal = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d && d > cal.MinDate && d < cal.MaxDate) cal.SetDate(d);
            cal.DateSelected += (s, e) => AcceptPopupValue(e.Start.Date);
            cal.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) ClosePopup(); else if (e.KeyCode == Keys.Delete) AcceptPopupValue(null); else if (e.KeyCode == Keys.Enter) AcceptPopupValue(cal.SelectionStart.Date); };
            return cal;
        }
    }

    /// <summary>A check box; EditValue is ValueChecked / ValueUnchecked.</summary>
    public class CheckEdit : BaseEdit
    {
        readonly CheckBox box = new CheckBox { Dock = DockStyle.Fill };
        public CheckEdit()
        {
            Size = new Size(75, 19);
            Controls.Add(box);
            Forward(box);
            box.CheckStateChanged += (s, e) => { if (!Updating) SetEditValueFromUser(box.CheckState == CheckState.Indeterminate ? Properties.ValueGrayed : box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked); };
            base.EditValue = false;
        }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public bool Checked { get => Properties.IsChecked(EditValue); set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        public CheckState CheckState
        {
            get => box.CheckState;
            set => EditValue = value == CheckState.Checked ? Properties.ValueChecked : value == CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed;
        }
        public event EventHandler CheckedChanged { add => Properties.CheckedChanged += value; remove => Properties.CheckedChanged -= value; }
        /// <summary>
        /// In this stub CheckStateChanged is the very CheckedChanged event, raised on every
        /// EditValue change, so a handler added to both runs twice; DevExpress raises
        /// CheckStateChanged as an event of its own.
        /// </summary>
        public event EventHandler CheckStateChanged { add => Properties.CheckedChanged += value; remove => Properties.CheckedChanged -= value; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Properties.RaiseCheckedChanged(this); }
        public override void RefreshDisplay()
        {
            Updating = true;
            try
            {
                box.ThreeState = Properties.AllowGrayed;
                box.CheckState = Properties.IsChecked(EditValue) ? CheckState.Checked : (Properties.AllowGrayed && (EditValue == null || EditValue is DBNull || Equals(EditValue, Properties.ValueGrayed))) ? CheckState.Indeterminate : CheckState.Unchecked;
                box.Text = Properties.Caption;
                box.AutoCheck = !Properties.ReadOnly;
            }
            finally { Updating = false; }
        }
        protected override void OnPropertiesChanged() => RefreshDisplay();
        protected override void OnCreateControl() { base.OnCreateControl(); RefreshDisplay(); }
        protected override string GetText() => Properties.Caption;
        protected override void SetText(string value) { Properties.Caption = value; RefreshDisplay(); }
        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); box.Enabled = Enabled; }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); box.Font = Font; }
        public override bool ReadOnly { get => base.ReadOnly; set { base.ReadOnly = value; box.AutoCheck = !value; } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit() { Box.Multiline = true; Box.ScrollBars = ScrollBars.Vertical; Box.AcceptsReturn = true; Size = new Size(100, 96); }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override void ApplyProperties() { base.ApplyProperties(); Box.ScrollBars = Properties.ScrollBars; Box.WordWrap = Properties.WordWrap; Box.AcceptsTab = Properties.AcceptsTab; }
        public string[] Lines { get => Box.Lines; set => Box.Lines = value; }
        public bool UseOptimizedRendering { get; set; }
        public void AppendText(string text) { Box.AppendText(text); SetEditValueFromUser(Box.Text); }
    }

    /// <summary>Number editor with up/down buttons; Value is the decimal EditValue.</summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { base.EditValue = 0m; }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public decimal Value { get => EditValue == null || EditValue is DBNull ? 0 : Convert.ToDecimal(EditValue); set => EditValue = Clamp(value); }
        decimal Clamp(decimal v) => Properties.MaxValue > Properties.MinValue ? Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v)) : v;
        /// <summary>
        /// Only typing and button clicks change the value in this stub; DevExpress's SpinEdit also
        /// steps it by Increment with the Up and Down arrow keys and the mouse wheel.
        /// </summary>
        protected override void OnBoxTextChanged() { if (decimal.TryParse(Box.Text, out var d)) SetEditValueFromUser(Clamp(d)); }
        protected override void OnButtonClicked(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.SpinUp || button.Kind == ButtonPredefines.Plus) SetEditValueFromUser(Clamp(Value + Properties.Increment));
            else if (button.Kind == ButtonPredefines.SpinDown || button.Kind == ButtonPredefines.Minus) SetEditValueFromUser(Clamp(Value - Properties.Increment));
        }
    }

    /// <summary>
    /// OnButtonClicked is not overridden, so a button click here only raises ButtonClick and leaves
    /// the time as it is, whereas DevExpress's TimeEdit spin buttons step the time.
    /// </summary>
    public class TimeEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTimeEdit();
        public DateTime Time { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        protected override void OnBoxTextChanged() { if (DateTime.TryParse(Box.Text, out var d)) SetEditValueFromUser(d); }
    }

    public class ColorEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorEdit();
        public Color Color { get => EditValue is Color c ? c : EditValue is int i ? Color.FromArgb(i) : Color.Empty; set => EditValue = ((RepositoryItemColorEdit)Properties).StoreColorAsInteger ? (object)value.ToArgb() : value; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ((RepositoryItemColorEdit)Properties).RaiseColorChanged(this); }
        protected override Control CreatePopupControl()
        {
            // Unlike DevExpress, whose ColorEdit drops down a colour palette, this stub opens a
            // modal ColorDialog and returns null, so ShowPopup shows no drop.
            using (var d = new ColorDialog { Color = Color }) if (d.ShowDialog(this) == DialogResult.OK) SetEditValueFromUser(((RepositoryItemColorEdit)Properties).StoreColorAsInteger ? (object)d.Color.ToArgb() : d.Color);
            return null;
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemHyperLinkEdit();
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
        public HyperLinkEdit() { Box.ForeColor = Color.Blue; Box.Cursor = Cursors.Hand; Box.DoubleClick += (s, e) => Properties.RaiseOpenLink(this, EditValue); }
    }

    /// <summary>Picture box editor; EditValue is the Image (or the bytes of one).</summary>
    public class PictureEdit : BaseEdit
    {
        readonly PictureBox box = new PictureBox { Dock = DockStyle.Fill };
        public PictureEdit() { Controls.Add(box); Forward(box); }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPictureEdit();
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        public Image Image { get => box.Image; set => EditValue = value; }
        public event EventHandler ImageChanged;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ImageChanged?.Invoke(this, EventArgs.Empty); }
        public override void RefreshDisplay()
        {
            var v = EditValue;
            box.Image = v as Image ?? (v is byte[] b && b.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(b)) : null);
            // Squeeze maps to CenterImage, which never shrinks the picture, so an image larger
            // than the box is clipped here; DevExpress's Squeeze shrinks such an image
            // proportionally to fit.
            box.SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage : Properties.SizeMode == PictureSizeMode.Clip ? PictureBoxSizeMode.Normal : Properties.SizeMode == PictureSizeMode.Squeeze ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom;
        }
        protected override void OnPropertiesChanged() => RefreshDisplay();
        protected override void OnCreateControl() { base.OnCreateControl(); RefreshDisplay(); }
    }

    /// <summary>A progress bar; Position is the EditValue.</summary>
    public class ProgressBarControl : BaseEdit
    {
        readonly System.Windows.Forms.ProgressBar bar = new System.Windows.Forms.ProgressBar { Dock = DockStyle.Fill };
        public ProgressBarControl() { Controls.Add(bar); base.EditValue = 0; Size = new Size(100, 18); }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        public int Position { get => EditValue == null ? 0 : Convert.ToInt32(EditValue); set => EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        /// <summary>
        /// Stored only: unlike DevExpress, this stub shows no progress on the taskbar button when
        /// it is true.
        /// </summary>
        public bool ShowProgressInTaskBar { get; set; }
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Properties.RaisePositionChanged(this); }
        public void Increment(int value) => Position += value;
        public override void RefreshDisplay()
        {
            bar.Minimum = Properties.Minimum; bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Position));
            bar.Style = this is MarqueeProgressBarControl ? ProgressBarStyle.Marquee : ProgressBarStyle.Blocks;
        }
        protected override void OnPropertiesChanged() => RefreshDisplay();
        protected override void OnCreateControl() { base.OnCreateControl(); RefreshDisplay(); }
    }
    public class MarqueeProgressBarControl : ProgressBarControl
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
    }

    /// <summary>Drop-down check list; EditValue is the checked values joined by SeparatorChar.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckedComboBoxEdit();
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;
        protected override void OnBoxTextChanged() { }
        IEnumerable<CheckedListBoxItem> SourceItems()
        {
            if (Properties.DataSource == null) return Properties.Items;
            if (Properties.Items.Count == 0)
            {
                var src = Properties.DataSource is IListSource ls ? ls.GetList() : Properties.DataSource as IEnumerable;
                foreach (var r in src ?? new object[0])
                    Properties.Items.Add(RepositoryItemLookUpEditBase.GetMember(r, Properties.ValueMember), Convert.ToString(RepositoryItemLookUpEditBase.GetMember(r, Properties.DisplayMember)));
            }
            return Properties.Items;
        }
        public void SetEditValue(object value)
        {
            var parts = Convert.ToString(value ?? "").Split(Properties.SeparatorChar).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            foreach (var i in SourceItems()) i.CheckState = parts.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
            EditValue = value;
        }
        public new void RefreshEditValue() => EditValue = string.Join(Properties.SeparatorChar + " ", SourceItems().Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
        public void CheckAll() { foreach (var i in SourceItems()) i.CheckState = CheckState.Checked; RefreshEditValue(); }
        public void UnCheckAll() { foreach (var i in SourceItems()) i.CheckState = CheckState.Unchecked; RefreshEditValue(); }
        protected override string GetText() => string.Join(Properties.SeparatorChar + " ", SourceItems().Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        protected override Control CreatePopupControl()
        {
            var list = new CheckedListBox { CheckOnClick = true, IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
            var items = SourceItems().ToList();
            foreach (var i in items) list.Items.Add(i, i.CheckState == CheckState.Checked);
            list.Size = new Size(Math.Max(Width, 120), Math.Max(1, Math.Min(items.Count, 10)) * list.ItemHeight + 6);
            list.ItemCheck += (s, e) => { items[e.Index].CheckState = e.NewValue; BeginInvoke(new Action(() => { var old = EditValue; RefreshEditValue(); })); };
            return list;
        }
    }

    public class RadioGroup : BaseEdit
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
        public RadioGroup() { Controls.Add(panel); }
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        public int SelectedIndex { get => Properties.Items.ToList().FindIndex(i => Equals(i.Value, EditValue)); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        public event EventHandler SelectedIndexChanged { add => Properties.EditValueChanged += value; remove => Properties.EditValueChanged -= value; }
        public override void RefreshDisplay()
        {
            panel.Controls.Clear();
            foreach (var i in Properties.Items)
            {
                var rb = new RadioButton { Text = i.Description, Checked = Equals(i.Value, EditValue), Enabled = i.Enabled, AutoSize = true, Tag = i };
                rb.CheckedChanged += (s, e) => { if (((RadioButton)s).Checked) SetEditValueFromUser(((RadioGroupItem)((Control)s).Tag).Value); };
                panel.Controls.Add(rb);
            }
        }
        protected override void OnCreateControl() { base.OnCreateControl(); RefreshDisplay(); }
    }
}
