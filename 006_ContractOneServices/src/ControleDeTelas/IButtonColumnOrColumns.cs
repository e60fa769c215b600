/*
 * Extends the grid-column contract with a DevExpress button-edit repository item, exposed as
 * ButtronEdit.
 */
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ContractOne.Services.ControleDeTelas;

public interface IButtonColumnOrColumns<TT> : IColumnOrColumns<TT>
{
  RepositoryItemButtonEdit ButtronEdit { get; set; }
}
