using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;

namespace Obberel.UI
{
    /// <summary>
    /// An edit field. DataType (with DecimalPlaces) sets what it holds: numbers are shown and
    /// parsed with their decimal places, dates as dates, text as typed.
    /// </summary>
    public class EditText : TextEdit
    {
        private BoDataType _dataType = BoDataType.dt_SHORT_TEXT;
        private int _decimalPlaces = -1;

        public EditText() { }

        public EditText(System.ComponentModel.IContainer container) => container?.Add(this);

        /// <summary>The record field the editor shows, when it is bound to one.</summary>
        public object DataSourceInformation { get; set; }

        /// <summary>
        /// The kind of record the field's value is the key of: a double click opens that record
        /// in the client.
        /// </summary>
        public BoLinkedObject? LinkedObject { get; set; }

        protected override void OnDoubleClick(System.EventArgs e)
        {
            base.OnDoubleClick(e);
            if (LinkedObject.HasValue && EditValue != null)
                Application.GetInstance().PeformLinkedButton(this, new LinkedButtonEventArgs { LinkedObjectType = LinkedObject.Value, Values = { EditValue } });
        }

        /// <summary>The name of the field for messages about it.</summary>
        public string EditorCaption { get; set; }

        public BoDataType DataType
        {
            get => _dataType;
            set { _dataType = value; DataTypeFormat.Apply(Properties, _dataType, _decimalPlaces); }
        }

        /// <summary>Decimal places of a number; -1 leaves those of its data type.</summary>
        public int DecimalPlaces
        {
            get => _decimalPlaces;
            set { _decimalPlaces = value; DataTypeFormat.Apply(Properties, _dataType, _decimalPlaces); }
        }
    }

    /// <summary>Sets an editor's mask and formats from its data type.</summary>
    internal static class DataTypeFormat
    {
        internal static int DefaultDecimalPlaces(BoDataType type)
        {
            switch (type)
            {
                case BoDataType.dt_SUM:
                case BoDataType.dt_PRICE:
                case BoDataType.dt_PERCENT:
                    return 2;
                case BoDataType.dt_RATE:
                case BoDataType.dt_QUANTITY:
                case BoDataType.dt_MEASURE:
                case BoDataType.dt_FLOAT:
                    return 6;
                default:
                    return 0;
            }
        }

        internal static void Apply(DevExpress.XtraEditors.Repository.RepositoryItemTextEdit properties, BoDataType type, int decimalPlaces)
        {
            switch (type)
            {
                case BoDataType.dt_SHORT_TEXT:
                case BoDataType.dt_LONG_TEXT:
                    properties.Mask.MaskType = MaskType.None;
                    properties.Mask.EditMask = string.Empty;
                    break;
                case BoDataType.dt_DATE:
                    properties.Mask.MaskType = MaskType.DateTime;
                    properties.Mask.EditMask = "d";
                    properties.Mask.UseMaskAsDisplayFormat = true;
                    break;
                case BoDataType.dt_TIME:
                    properties.Mask.MaskType = MaskType.DateTime;
                    properties.Mask.EditMask = "t";
                    properties.Mask.UseMaskAsDisplayFormat = true;
                    break;
                default:
                    var places = decimalPlaces >= 0 ? decimalPlaces : DefaultDecimalPlaces(type);
                    properties.Mask.MaskType = MaskType.Numeric;
                    properties.Mask.EditMask = "n" + places;
                    properties.Mask.UseMaskAsDisplayFormat = true;
                    break;
            }
        }
    }
}
