// Replacement for DevExpress (commercial, not served), on plain WinForms: written from its callers, not from DevExpress' source.
namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum SummaryMode { AllRows, Selection, Mixed }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
        public SelectionChangedEventArgs(System.ComponentModel.CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public System.ComponentModel.CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item, CustomSummaryProcess process, int rowHandle, object fieldValue, bool isTotal)
        { Item = item; SummaryProcess = process; RowHandle = rowHandle; FieldValue = fieldValue; IsTotalSummary = isTotal; }
        public object Item { get; }
        public CustomSummaryProcess SummaryProcess { get; }
        public int RowHandle { get; }
        public object FieldValue { get; }
        public bool IsTotalSummary { get; }
        public object TotalValue { get; set; }
        public object GetValue(string fieldName) => Row is System.Data.DataRowView v ? v[fieldName] : Row?.GetType().GetProperty(fieldName)?.GetValue(Row);
        public object Row { get; set; }
    }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
