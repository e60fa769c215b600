/*
 * Contract for objects that tie a DevExpress grid view, its columns and one column to a value of
 * type TT.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.Services.ControleDeTelas;

public interface IColumnOrColumns<TT>
{
    GridView GridView { get; set; }
    GridColumnCollection GridColumns { get; set; }
    GridColumn GridColumn { get; set; }
    TT Classe { get; set; }
}
