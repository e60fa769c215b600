/*
 * Holds a DevExpress grid view, its column collection or one column, plus a nullable TT value.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.UI.Extensions;

public interface IColumnOrColumns<TT>
{
    GridView? GridView { get; set; }
    GridColumnCollection? GridColumns { get; set; }
    GridColumn? GridColumn { get; set; }
    TT? Classe { get; set; }
}
