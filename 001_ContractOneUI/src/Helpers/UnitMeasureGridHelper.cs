using ContractOne.DI.Factory;
using ContractOne.DI.UnitMeasures;
using DevExpress.Utils;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Obberel.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;

namespace ContractOne.UI.Helpers
{
    /// <summary>
    /// Classe auxiliar para formatação de campos monetários em grids de acordo com a unidade de medida.
    /// </summary>
    public class UnitMeasureGridHelper
    {
        private readonly GridView _gridView;
        private string _unitFieldName;
        private HashSet<string> _quantityFieldNames = new HashSet<string>();
        private HashSet<string> _valueFieldNames = new HashSet<string>();
        /// <summary>
        /// Unit measures are loaded once, when the helper is built. Units added later are not seen
        /// by this instance. Duplicate symbols make ToDictionary throw, so the constructor fails.
        /// </summary>
        private readonly Dictionary<string, UnitMeasure> _unitMeasures = DBContractOne.GetAll<UnitMeasure>().ToDictionary(u=> u.Symbol);

        /// <summary>
        /// Inicializa uma nova instância da classe <see cref="UnitMeasureGridHelper"/> e registra os eventos necessários
        /// para formatação dinâmica de campos com base na unidade de medida.
        /// </summary>
        /// <param name="gridView">GridView contendo colunas de quantidade e valor.</param>
        public UnitMeasureGridHelper(GridView gridView)
        {
            _gridView = gridView;
            _gridView.CustomColumnDisplayText += CustomColumnDisplayText;
            // Only these two handlers are attached. _gridView_ShownEditor is not subscribed here.
            _gridView.CustomRowCellEdit += _gridView_CustomRowCellEdit;
        }

        /// <summary>
        /// Customiza o editor do campo
        /// </summary>
        private void _gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            try
            {
                // Every cell edit request throws until SetUnitFieldName is called, and the error
                // is shown on the form.
                if (string.IsNullOrWhiteSpace(_unitFieldName))
                    throw new Exception("Não foi informado qual o campo de unidade da grid");

                ColumnView view = sender as ColumnView;

                // Returns when no column has focus.
                if (view.FocusedColumn == null)
                    return;

                //se estiver em um dos campos de quantidade
                if (_quantityFieldNames.Contains(e.Column.FieldName))
                {
                    // The unit comes from the row being edited (e.RowHandle). A null unit becomes an
                    // empty string and usually matches no entry.
                    var unitMeasureSymbol = view.GetRowCellValue(e.RowHandle, _unitFieldName)?.ToString() ?? string.Empty;

                    if (_unitMeasures.TryGetValue(unitMeasureSymbol, out var unitMeasure))
                    {
                        // A button editor that is already assigned keeps its buttons and only gets
                        // the mask. Any other editor is swapped for a plain text edit. For
                        // example, DecForQuantity = 3 gives mask "n3", so 1234.5 shows as
                        // 1,234.500 under an en-US culture.
                        if (e.RepositoryItem is RepositoryItemButtonEdit sharedButtonEdit)
                        {
                            var repositoryItemTextEdit = (RepositoryItemButtonEdit)sharedButtonEdit.Clone();
                            repositoryItemTextEdit.Mask.MaskType = MaskType.Numeric;
                            repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = true;
                            // The mask is set on a copy of the shared repository item, so only
                            // this cell gets this row's decimals.
                            repositoryItemTextEdit.Mask.EditMask = $"n{unitMeasure.DecForQuantity}";
                            e.RepositoryItem = repositoryItemTextEdit;
                        }
                        else
                        {
                            var repositoryItem = new RepositoryItemTextEdit();

                            repositoryItem.Mask.MaskType = MaskType.Numeric;
                            repositoryItem.Mask.UseMaskAsDisplayFormat = true;
                            repositoryItem.Mask.EditMask = $"n{unitMeasure.DecForQuantity}";
                            e.RepositoryItem = repositoryItem;
                        }
                    }

                    // A column listed as both quantity and value is treated as quantity only.
                    return;
                }

                //se estiver em um dos campos de valor
                if (_valueFieldNames.Contains(e.Column.FieldName))
                {
                    var unitMeasureSymbol = view.GetRowCellValue(e.RowHandle, _unitFieldName)?.ToString() ?? string.Empty;

                    if (_unitMeasures.TryGetValue(unitMeasureSymbol, out var unitMeasure))
                    {
                        if (e.RepositoryItem is RepositoryItemButtonEdit sharedButtonEdit)
                        {
                            var repositoryItemTextEdit = (RepositoryItemButtonEdit)sharedButtonEdit.Clone();
                            repositoryItemTextEdit.Mask.MaskType = MaskType.Numeric;
                            repositoryItemTextEdit.Mask.UseMaskAsDisplayFormat = true;
                            repositoryItemTextEdit.Mask.EditMask = $"n{unitMeasure.DecForValue}";
                            e.RepositoryItem = repositoryItemTextEdit;
                        }
                        else
                        {
                            var repositoryItem = new RepositoryItemTextEdit();

                            repositoryItem.Mask.MaskType = MaskType.Numeric;
                            repositoryItem.Mask.UseMaskAsDisplayFormat = true;
                            repositoryItem.Mask.EditMask = $"n{unitMeasure.DecForValue}";
                            e.RepositoryItem = repositoryItem;
                        }
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                // Errors are shown only when the grid sits on a Obberel form. Otherwise they are
                // swallowed.
                var form = _gridView.GridControl.FindForm() as Obberel.UI.Form;

                if (form != null)
                    form.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Evento que formata o editor quando o campo entra em modo de edição.
        /// </summary>
        private void _gridView_ShownEditor(object sender, EventArgs e)
        {
            Debug.WriteLine("UnitMeasureGridHelper:_gridView_ShownEditor {0} ", DateTime.Now);
            try
            {
                if (string.IsNullOrWhiteSpace(_unitFieldName))
                    throw new Exception("Não foi informado qual o campo de unidade da grid".i18n());

                ColumnView view = sender as ColumnView;

                //se estiver em um dos campos de quantidade
                if (_quantityFieldNames.Contains(view.FocusedColumn.FieldName))
                {
                    var unitMeasureSymbol = view.GetRowCellValue(view.FocusedRowHandle, _unitFieldName)?.ToString() ?? string.Empty;

                    if (_unitMeasures.TryGetValue(unitMeasureSymbol, out var unitMeasure))
                    {
                        view.ActiveEditor.Properties.EditFormat.FormatType = FormatType.Numeric;
                        // The doubled braces produce a composite format, for example DecForValue =
                        // 2 gives "{0:n2}".
                        view.ActiveEditor.Properties.EditFormat.FormatString = $"{{0:n{unitMeasure.DecForQuantity}}}";
                    }

                    return;
                }

                //se estiver em um dos campos de valor
                if (_valueFieldNames.Contains(view.FocusedColumn.FieldName))
                {
                    var unitMeasureSymbol = view.GetRowCellValue(view.FocusedRowHandle, _unitFieldName)?.ToString() ?? string.Empty;

                    if (_unitMeasures.TryGetValue(unitMeasureSymbol, out var unitMeasure))
                    {
                        view.ActiveEditor.Properties.EditFormat.FormatType = FormatType.Numeric;
                        view.ActiveEditor.Properties.EditFormat.FormatString = $"{{0:n{unitMeasure.DecForValue}}}";
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                var form = _gridView.GridControl.FindForm() as Obberel.UI.Form;

                if (form != null)
                    form.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Evento que formata o texto de exibição dos campos de acordo com a unidade de medida da linha.
        /// </summary>
        private void CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            try
            {
                // Unlike the editor handler, this one returns quietly while no unit field is set,
                // so the grid shows default text.
                if (string.IsNullOrWhiteSpace(_unitFieldName))
                    return;

                //se estiver em um dos campos de quantidade
                if (_quantityFieldNames.Contains(e.Column.FieldName))
                {
                    var view = sender as ColumnView;
                    // The row handle is derived from the list source index, so the row's own unit
                    // is used whether the grid is sorted or grouped.
                    var rowHandle = view.GetRowHandle(e.ListSourceRowIndex);
                    var unitMeasureSymbol = view.GetRowCellValue(rowHandle, _unitFieldName)?.ToString() ?? string.Empty;
                    // A null quantity becomes an empty string. string.Format with "n" then leaves
                    // it as empty text.
                    var value = view.GetRowCellValue(rowHandle, e.Column) ?? string.Empty;

                    if (_unitMeasures.TryGetValue(unitMeasureSymbol, out var unitMeasure))
                        e.DisplayText = string.Format($"{{0:n{unitMeasure.DecForQuantity}}}", value);

                    return;
                }

                //se estiver em um dos campos de valor
                if (_valueFieldNames.Contains(e.Column.FieldName))
                {
                    var view = sender as ColumnView;
                    var rowHandle = view.GetRowHandle(e.ListSourceRowIndex);
                    var unitMeasureSymbol = view.GetRowCellValue(rowHandle, _unitFieldName)?.ToString() ?? string.Empty;
                    // The value is not null-coalesced, so a null value formats as empty text too.
                    var value = view.GetRowCellValue(rowHandle, e.Column);

                    if (_unitMeasures.TryGetValue(unitMeasureSymbol, out var unitMeasure))
                        e.DisplayText = string.Format($"{{0:n{unitMeasure.DecForValue}}}", value);
                }
            }
            catch (Exception ex)
            {
                var form = _gridView.GridControl.FindForm() as Obberel.UI.Form;
                
                if (form != null)
                    form.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Informa o campo que contém o símbolo da unidade de medida.
        /// </summary>
        /// <param name="unitFieldName">Nome do campo com a unidade de medida.</param>
        public void SetUnitFieldName(string unitFieldName)
        {
            _unitFieldName = unitFieldName;
        }

        /// <summary>
        /// Define os campos de quantidade que terão formatação por unidade.
        /// </summary>
        /// <param name="fieldNames">Nomes dos campos de quantidade.</param>
        public void SetQuantityFieldNames(params string[] fieldNames)
        {
            // Each call replaces the whole set. Passing no names turns quantity formatting off.
            _quantityFieldNames = new HashSet<string>(fieldNames);
        }

        /// <summary>
        /// Define os campos de valor que terão formatação por unidade.
        /// </summary>
        /// <param name="fieldNames">Nomes dos campos de valor.</param>
        public void SetValueFieldNames(params string[] fieldNames)
        {
            _valueFieldNames = new HashSet<string>(fieldNames);
        }
    }
}
