using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.Services.ControleDeTelas;

/// <summary>
/// Holds the grid view, its columns and the column the chained calls work on.
/// </summary>
internal class ColumnOrColumns<TT> : IColumnOrColumns<TT>
{
    public GridView GridView { get; set; }
    public GridColumnCollection GridColumns { get; set; }
    public GridColumn GridColumn { get; set; }
    public TT Classe { get; set; }
}

/// <summary>
/// The same, for a column edited by a button editor; starts from the columns it was made from.
/// </summary>
internal class ButtonColumnOrColumns<TT> : ColumnOrColumns<TT>, IButtonColumnOrColumns<TT>
{
    public ButtonColumnOrColumns(IColumnOrColumns<TT> columns)
    {
        GridView = columns.GridView;
        GridColumns = columns.GridColumns;
        GridColumn = columns.GridColumn;
        Classe = columns.Classe;
    }

    public RepositoryItemButtonEdit ButtronEdit { get; set; }
}
