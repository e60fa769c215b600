using DevExpress.XtraGrid.Views.BandedGrid;

namespace ContractOne.UI.Supply
{
    /// <summary>
    /// A band column of the quotation grid that shows its value through a look-up editor (the
    /// payment terms and destination document types of the last purchase columns).
    /// </summary>
    public class BandedGridColumnLookUp : BandedGridColumn
    {
    }
}
