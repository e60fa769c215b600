using DevExpress.XtraEditors;

namespace Obberel.UI
{
    /// <summary>
    /// An edit field with a button at its right (used to open a choose-from-list). NonEditable
    /// leaves only the button to fill it; TipValidation restricts what may be typed.
    /// </summary>
    public partial class EditTextButton : ButtonEdit
    {
        private BoDataType _dataType = BoDataType.dt_SHORT_TEXT;
        private int _decimalPlaces = -1;

        public object DataSourceInformation { get; set; }
        public string EditorCaption { get; set; }

        public bool NonEditable
        {
            get => Properties.TextEditStyle == DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            set => Properties.TextEditStyle = value ? DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor : DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
        }

        public BoDataType DataType
        {
            get => _dataType;
            set { _dataType = value; DataTypeFormat.Apply(Properties, _dataType, _decimalPlaces); }
        }

        public int DecimalPlaces
        {
            get => _decimalPlaces;
            set { _decimalPlaces = value; DataTypeFormat.Apply(Properties, _dataType, _decimalPlaces); }
        }
    }
}
