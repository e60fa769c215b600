using DevExpress.XtraEditors;

namespace Obberel.UI
{
    public class EditDateTime : DateEdit
    {
        public EditDateTime() { }

        public EditDateTime(System.ComponentModel.IContainer container) => container?.Add(this);

        /// <summary>As on EditText: the kind of record the value is the key of, opened on a double click.</summary>
        public BoLinkedObject? LinkedObject { get; set; }

        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            if (LinkedObject.HasValue && EditValue != null)
                Application.GetInstance().PeformLinkedButton(this, new LinkedButtonEventArgs { LinkedObjectType = LinkedObject.Value, Values = { EditValue } });
        }

        public object DataSourceInformation { get; set; }
    }

    public class EditMemo : MemoEdit
    {
        public object DataSourceInformation { get; set; }
    }

    public class PictureBox : PictureEdit
    {
    }

    public class ProgressBar : ProgressBarControl
    {
    }

    /// <summary>A check box bound to a record field; boxes with the same GroupIndex exclude each other.</summary>
    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public CheckBox() { }

        public CheckBox(System.ComponentModel.IContainer container) => container?.Add(this);

        public object DataSourceInformation { get; set; }
        public int GroupIndex { get; set; } = -1;

        /// <summary>The editor settings: the values stored in a bound field when checked / unchecked / not set.</summary>
        public DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit Properties { get; } = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit { ValueChecked = null, ValueUnchecked = null };

        /// <summary>The text a bound text field keeps when checked (empty: the field's own yes/no).</summary>
        public string BoolTrue
        {
            get => Properties.ValueChecked as string ?? string.Empty;
            set => Properties.ValueChecked = string.IsNullOrEmpty(value) ? null : value;
        }

        public string BoolFalse
        {
            get => Properties.ValueUnchecked as string ?? string.Empty;
            set => Properties.ValueUnchecked = string.IsNullOrEmpty(value) ? null : value;
        }

        public string BoolNotSet
        {
            get => Properties.ValueGrayed as string ?? string.Empty;
            set => Properties.ValueGrayed = string.IsNullOrEmpty(value) ? null : value;
        }

        protected override void OnCheckedChanged(System.EventArgs e)
        {
            if (Checked && GroupIndex >= 0 && Parent != null)
                foreach (var other in Parent.Controls)
                    if (other is CheckBox box && box != this && box.GroupIndex == GroupIndex) box.Checked = false;
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>An option of a group: RadioButton with the caption as its text.</summary>
    public class OptionBtn : System.Windows.Forms.RadioButton
    {
        public object DataSourceInformation { get; set; }
        public int GroupIndex { get; set; } = -1;

        public string Caption
        {
            get => Text;
            set => Text = value;
        }
    }
}
