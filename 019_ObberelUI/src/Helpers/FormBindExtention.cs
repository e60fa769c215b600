using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Obberel.DI;

namespace Obberel.UI.Helpers
{
    /// <summary>
    /// Binds a screen's controls to a record's fields (field name to control): FillControls shows
    /// the record in the controls, FillClass puts what the controls hold back in the record.
    /// </summary>
    /// <summary>A bound control's value changed: the field it is bound to and its new value.</summary>
    public class BindChangedValueEventArgs : EventArgs
    {
        public BindChangedValueEventArgs(string fieldName, object value)
        {
            FieldName = fieldName;
            Value = value;
        }

        public string FieldName { get; }
        public object Value { get; }
    }

    public static class FormBindExtention
    {
        /// <summary>Set while FillControls shows a record, so the values it puts are not taken for the user's.</summary>
        [ThreadStatic]
        private static bool _filling;

        /// <summary>Runs the handler whenever the user changes the value of a bound control.</summary>
        public static void OnChangeValue(this IEnumerable<KeyValuePair<string, Control>> binds, EventHandler<BindChangedValueEventArgs> handler)
        {
            foreach (var bind in binds.ToList())
            {
                var field = bind.Key;
                var control = bind.Value;
                EventHandler changed = (s, e) =>
                {
                    if (!_filling) handler(control, new BindChangedValueEventArgs(field, Helpers.Extentions.ControlExtension.GetValue(control)));
                };
                switch (control)
                {
                    case System.Windows.Forms.CheckBox check: check.CheckedChanged += changed; break;
                    case RadioButton option: option.CheckedChanged += changed; break;
                    case CheckEdit check: check.CheckedChanged += changed; break;
                    case BaseEdit edit: edit.EditValueChanged += changed; break;
                    default: control.TextChanged += changed; break;
                }
            }
        }

        /// <summary>
        /// Tells each bound control which field of the record it shows (its DataSourceInformation),
        /// for the controls that have one; fields the record lacks are skipped.
        /// </summary>
        public static void SetDataSourceInformation(this IEnumerable<KeyValuePair<string, Control>> binds, TableAdapter record)
        {
            foreach (var bind in binds)
            {
                if (bind.Value == null || !record.Collumns.Contains(bind.Key)) continue;
                bind.Value.GetType().GetProperty("DataSourceInformation")?.SetValue(bind.Value, record.Collumns[bind.Key]);
            }
        }

        /// <summary>Enables or disables every bound control.</summary>
        public static void SetEnabled(this IEnumerable<KeyValuePair<string, Control>> binds, bool enabled)
        {
            foreach (var bind in binds)
                if (bind.Value != null) bind.Value.Enabled = enabled;
        }

        /// <summary>The bound controls show their values without letting the user change them (or let them again).</summary>
        public static void SetReadOnly(this IEnumerable<KeyValuePair<string, Control>> binds, bool readOnly = true)
        {
            foreach (var bind in binds)
            {
                switch (bind.Value)
                {
                    case BaseEdit edit:
                        edit.Properties.ReadOnly = readOnly;
                        break;
                    case Control control:
                        control.Enabled = !readOnly;
                        break;
                }
            }
        }

        /// <summary>Shows each bound field in its control; the fields in ignoredFields are left out.</summary>
        public static void FillControls(this IEnumerable<KeyValuePair<string, Control>> binds, TableAdapter record, IEnumerable<string> ignoredFields = null)
        {
            var ignored = new HashSet<string>(ignoredFields ?? Enumerable.Empty<string>());
            _filling = true;
            try
            {
                FillControls(binds, record, ignored);
            }
            finally
            {
                _filling = false;
            }
        }

        /// <summary>Shows one field in the control it is bound to (none when the field has no bind).</summary>
        public static void FillControl(this IEnumerable<KeyValuePair<string, Control>> binds, TableAdapterField field)
        {
            _filling = true;
            try
            {
                foreach (var bind in binds.Where(b => b.Key == field.Name))
                    Show(bind.Value, field);
            }
            finally
            {
                _filling = false;
            }
        }

        private static void FillControls(IEnumerable<KeyValuePair<string, Control>> binds, TableAdapter record, HashSet<string> ignored)
        {
            foreach (var bind in binds)
            {
                if (ignored.Contains(bind.Key) || !record.Collumns.Contains(bind.Key)) continue;
                Show(bind.Value, record.Collumns[bind.Key]);
            }
        }

        private static void Show(Control boundControl, TableAdapterField field)
        {
            switch (boundControl)
            {
                case CheckBox box when box.Properties.ValueChecked != null:
                    box.Checked = Equals(field.GetString(), box.Properties.ValueChecked);
                    break;
                case System.Windows.Forms.CheckBox check:
                    check.Checked = field.GetBoolean();
                    break;
                case RadioButton option:
                    option.Checked = field.GetBoolean();
                    break;
                case CheckEdit check:
                    check.Checked = field.GetBoolean();
                    break;
                case BaseEdit edit:
                    edit.EditValue = field.Value;
                    edit.IsModified = false;
                    break;
                case Control control:
                    control.Text = field.GetString();
                    break;
            }
        }

        /// <summary>Puts what each bound control holds in its field of the record.</summary>
        public static void FillClass(this IEnumerable<KeyValuePair<string, Control>> binds, TableAdapter record)
        {
            foreach (var bind in binds)
            {
                if (!record.Collumns.Contains(bind.Key)) continue;
                var field = record.Collumns[bind.Key];
                object value;
                switch (bind.Value)
                {
                    case CheckBox box when box.Properties.ValueChecked != null:
                        value = box.Checked ? box.Properties.ValueChecked : box.Properties.ValueUnchecked;
                        break;
                    case System.Windows.Forms.CheckBox check:
                        value = Flag(field, check.Checked);
                        break;
                    case RadioButton option:
                        value = Flag(field, option.Checked);
                        break;
                    case CheckEdit check:
                        value = Flag(field, check.Checked);
                        break;
                    case BaseEdit edit:
                        value = edit.EditValue;
                        break;
                    default:
                        value = bind.Value.Text;
                        break;
                }
                if (!Equals(field.Value, value)) field.Value = value;
            }
        }

        /// <summary>A yes/no as the field keeps it: "Y"/"N" in a text field, else a boolean.</summary>
        private static object Flag(TableAdapterField field, bool value)
        {
            switch (field.DbType)
            {
                case DbType.String:
                case DbType.AnsiString:
                case DbType.StringFixedLength:
                case DbType.AnsiStringFixedLength:
                    return value ? "Y" : "N";
                case DbType.Boolean:
                    return value;
                default:
                    return value ? 1 : 0;
            }
        }
    }
}
