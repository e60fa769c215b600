using DevExpress.XtraGrid;

namespace Obberel.UI
{
    /// <summary>The add-on's grid. DontSavePosition is set by the screens' designers (whether the column layout is left unsaved); nothing here stores layouts.</summary>
    public class DataGrid : GridControl
    {
        /// <summary>The grid comes with a right-click menu, which the screens add their items to.</summary>
        public DataGrid()
        {
            ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
        }

        public bool DontSavePosition { get; set; }

        /// <summary>
        /// Shows a column's values as its data type does: numbers (sum, price, rate, quantity,
        /// percent, measure, float) with the decimals given, dates as short dates, times as short times.
        /// </summary>
        public void SetGridFormat(DevExpress.XtraGrid.Columns.GridColumn column, BoDataType dataType, int decimals)
        {
            if (column == null) return;
            switch (dataType)
            {
                case BoDataType.dt_DATE:
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    column.DisplayFormat.FormatString = "d";
                    break;
                case BoDataType.dt_TIME:
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                    column.DisplayFormat.FormatString = "t";
                    break;
                case BoDataType.dt_SHORT_NUMBER:
                case BoDataType.dt_LONG_NUMBER:
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n0";
                    break;
                case BoDataType.dt_SUM:
                case BoDataType.dt_PRICE:
                case BoDataType.dt_RATE:
                case BoDataType.dt_QUANTITY:
                case BoDataType.dt_PERCENT:
                case BoDataType.dt_MEASURE:
                case BoDataType.dt_FLOAT:
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                    column.DisplayFormat.FormatString = "n" + decimals;
                    break;
            }
        }
    }
}
