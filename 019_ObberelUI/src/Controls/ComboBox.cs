using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;

namespace Obberel.UI
{
    /// <summary>A choice of a combo box or a look-up: the value stored and its description.</summary>
    public class ValidValue
    {
        public ValidValue() { }

        public ValidValue(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }

        /// <summary>How a combo box shows it.</summary>
        internal eShowTextCombo Show { get; set; } = eShowTextCombo.Description;

        public override string ToString()
        {
            switch (Show)
            {
                case eShowTextCombo.Value: return Convert.ToString(Value);
                case eShowTextCombo.ValueDescription: return $"{Value} - {Description}";
                default: return string.IsNullOrEmpty(Description) ? Convert.ToString(Value) : Description;
            }
        }
    }

    public class ValidValuesCollection : List<ValidValue>
    {
    }

    public enum BoSearchKey
    {
        psk_ByValue,
        psk_Index,
        psk_ByDescription,
        byValue = psk_ByValue,
    }

    /// <summary>
    /// A combo box of valid values (value and description). Its EditValue is the value chosen;
    /// ShowTextCombo sets whether the list shows descriptions, values or both.
    /// </summary>
    public class ComboBox : ComboBoxEdit
    {
        private eShowTextCombo _showTextCombo = eShowTextCombo.Description;

        public ComboBox()
        {
            ValidValues = new ValidValues(this);
            Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        }

        public object DataSourceInformation { get; set; }

        /// <summary>The box's back colour (Transparent: the default one).</summary>
        public System.Drawing.Color Color
        {
            get => Properties.Appearance.BackColor;
            set
            {
                Properties.Appearance.BackColor = value;
                Properties.Appearance.Options.UseBackColor = value != System.Drawing.Color.Transparent && !value.IsEmpty;
            }
        }

        /// <summary>Designer settings of the combo's item source; kept as set.</summary>
        public string BoolNotSet { get; set; }
        public string DataMemberItems { get; set; }
        public object UseComboBoxItemsControl { get; set; }
        public object UseComboBoxBindItemsControl { get; set; }

        public ValidValues ValidValues { get; }

        public eShowTextCombo ShowTextCombo
        {
            get => _showTextCombo;
            set
            {
                _showTextCombo = value;
                foreach (var valid in ValidValues) valid.Show = value;
                RefreshDisplay();
            }
        }

        public eValueAlign ValueAlign
        {
            get => Properties.Appearance.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Far ? eValueAlign.Right
                : Properties.Appearance.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Center ? eValueAlign.Center
                : Properties.Appearance.TextOptions.HAlignment == DevExpress.Utils.HorzAlignment.Near ? eValueAlign.Left : eValueAlign.eNone;
            set => Properties.Appearance.TextOptions.HAlignment = value == eValueAlign.Right ? DevExpress.Utils.HorzAlignment.Far
                : value == eValueAlign.Center ? DevExpress.Utils.HorzAlignment.Center
                : value == eValueAlign.Left ? DevExpress.Utils.HorzAlignment.Near : DevExpress.Utils.HorzAlignment.Default;
        }

        /// <summary>The valid value chosen, or null.</summary>
        public ValidValue Selected => EditValue == null ? null : ValidValues.FirstOrDefault(v => SameValue(v.Value, EditValue));

        /// <summary>An item given that is no ValidValue (SelectedItem) is a valid value's value or its description.</summary>
        protected override object ItemValue(object item) => item is ValidValue valid ? valid.Value
            : (ValidValues.FirstOrDefault(v => SameValue(v.Value, item)) ?? ValidValues.FirstOrDefault(v => item != null && v.Description == Convert.ToString(item)))?.Value ?? item;

        /// <summary>Values alike: equal or of the same text, an enum counting as its number.</summary>
        private static bool SameValue(object a, object b)
        {
            if (a == null || b == null) return Equals(a, b);
            if (a is Enum) a = Convert.ToInt64(a);
            if (b is Enum) b = Convert.ToInt64(b);
            return Equals(a, b) || Convert.ToString(a) == Convert.ToString(b);
        }

        protected override string GetText()
        {
            var selected = Selected;
            return selected != null ? selected.ToString() : base.GetText();
        }

        /// <summary>The text of a valid value, as the box shows it, chooses that value.</summary>
        protected override void SetText(string value)
        {
            var valid = ValidValues.FirstOrDefault(v => v.ToString() == value);
            if (valid != null) EditValue = valid.Value; else base.SetText(value);
        }

        /// <summary>Chooses a valid value by its value (the default), its position or its description.</summary>
        public void Select(object value, BoSearchKey searchKey = BoSearchKey.psk_ByValue)
        {
            switch (searchKey)
            {
                case BoSearchKey.psk_Index:
                    SelectedIndex = Convert.ToInt32(value);
                    break;
                case BoSearchKey.psk_ByDescription:
                    EditValue = ValidValues.FirstOrDefault(v => v.Description == Convert.ToString(value))?.Value;
                    break;
                default:
                    var valid = ValidValues.FirstOrDefault(v => SameValue(v.Value, value));
                    EditValue = valid != null ? valid.Value : value;
                    break;
            }
        }
    }

    /// <summary>The valid values of a combo box: its list items.</summary>
    public class ValidValues : IEnumerable<ValidValue>
    {
        private readonly ComboBox _comboBox;

        internal ValidValues(ComboBox comboBox) => _comboBox = comboBox;

        public int Count => Enumerable.Count(this);

        public ValidValue Add(object value, string description)
        {
            var valid = new ValidValue(value, description) { Show = _comboBox.ShowTextCombo };
            _comboBox.Properties.Items.Add(valid);
            return valid;
        }

        public void Clear()
        {
            _comboBox.Properties.Items.Clear();
            _comboBox.EditValue = null;
        }

        public IEnumerator<ValidValue> GetEnumerator() => _comboBox.Properties.Items.OfType<ValidValue>().GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
