/*
 * Bundles a grid view, its columns, one column and a TT value; it holds no logic.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Extensions;

internal class ColumnOrColumns<TT>() : IColumnOrColumns<TT>
{
    public GridView GridView { get; set; }
    public GridColumnCollection GridColumns { get; set; }
    public GridColumn GridColumn { get; set; }
    public TT Classe { get; set; }
}
