/*
 * Drives the readjust-additive tab of a contract modification form by binding a ContractAdditive's
 * lines to a grid view owned by the main form. The user picks contract lines to add, edits only
 * the additive percent, and can remove lines. The constructor resolves services, formats the grid,
 * builds the context menu, fills the grid and total, sets button state, and wires events last.
 * Every change to _additive.Lines is followed by FillControlsLines and RefreshDocTotal so the grid
 * and the total stay in step. GetAdditiveToSave validates the live lines and throws once with
 * every error combined before handing the additive back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obberel.DI;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Factory;
using ContractOne.Common.Localizations;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.DI.Contracts.ContractModifications;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using System.Windows.Forms;
using System.Text;
using ContractOne.UI.Contracts.ContractModifications;
using ContractOne.DI.Contracts.ContractModifications.Factories;
using ContractOne.DependencyInjection;
using ContractOne.DI.Contracts.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Properties;

namespace ContractOne.UI.Contracts.ContractModifications
{
    internal class ContractModificationReadjustAdditivePage
    {
        private readonly IContractModificationService _contractModificationService;
        private readonly IContractLineService _contractLineService;
        private readonly IContractModificationReadjustAdditiveService _contractModificationReadjustAdditiveService;
        private readonly GridViewExtensionsHelper _extensionsHelper;
        /// <summary>
        /// The additive being edited; its Lines list is the master copy, while the grid is bound to
        /// a filtered copy that holds the same line objects, so cell edits reach these lines
        /// directly.
        /// </summary>
        private ContractAdditive _additive;
        private ContractModificationForm _mainForm;
        /// <summary>
        /// Taken from the main form rather than created here, so formatting and event handlers act
        /// on the form's own grid.
        /// </summary>
        private GridView viewAdditiveReadjustLine;

        public ContractModificationReadjustAdditivePage(ContractModificationForm mainForm, ContractAdditive additive)
        {
            // Used only to build the grid extensions helper below.
            string sapDb = Program.GetCompanyDb();
            // Passed to FormatGridLines for the additive type lookup and not kept afterwards.
            DBContractOne db = new DBContractOne();
            _contractModificationService = AppContractOneKernel.Resolve<IContractModificationService>(this);
            _contractLineService = AppContractOneKernel.Resolve<IContractLineService>(this);
            _contractModificationReadjustAdditiveService = AppContractOneKernel.Resolve<IContractModificationReadjustAdditiveService>(this);

            _extensionsHelper = new GridViewExtensionsHelper(sapDb);
            _mainForm = mainForm;
            viewAdditiveReadjustLine = mainForm.viewAdditiveReadjustLine;
            _additive = additive;

            SetAllText();
            FormatGridLines(db, _extensionsHelper);

            CreateContextMenuOnAdditiveLineView();
            FillControlsLines(_additive.Lines);
            RefreshDocTotal(_additive);
            SetEnable();
            SetEvents();
        }

        private void SetEvents()
        {
            _mainForm.btnLineSelectionAdditiveReadjust.Click += BtnLineSelectionAdditiveReadjust_Click;
            viewAdditiveReadjustLine.CellValueChanged += gridViewLines_CellValueChanged;
        }

        private void BtnLineSelectionAdditiveReadjust_Click(object sender, EventArgs e)
        {
            try
            {
                // Candidate lines come from the whole contract, keeping only those valid to
                // readjust and not already under a total or conclusion disagreement.
                List<ContractLine> lines = _contractLineService.GetByContractId(_additive.ContractId).Where(line => line.IsValidLineToReadjust() && !line.IsDisagreementTotalOrConclusion()).ToList();

                List<DisagreementContractLine> disagreementLines = _mainForm.viewDisagreementLine.DataSource as List<DisagreementContractLine>;
                // The disagreement grid must be bound to a List of DisagreementContractLine;
                // otherwise this throws, and the catch below shows the message.
                if (disagreementLines == null) throw new Exception("Não foi possível obter as linhas da grid de distrato.");

                IEnumerable<DisagreementContractLine> validDisagreementLines = disagreementLines.Where(c => c.StateRecord != eState.Deleted);
                List<ContractLine> filteredLines = lines.Where(c => !validDisagreementLines.Any(x => x.ContractLineId == c.Id)).ToList();

                using (ContractLinesSelectionForm form = new ContractLinesSelectionForm(filteredLines))
                {
                    form.ShowDialog(_mainForm);

                    // Lines are only added when the dialog was confirmed and the main form still
                    // exists.
                    if (form.DialogResult == DialogResult.OK && !_mainForm.IsDisposed)
                    {
                        // Validation runs before creation, so if it throws no additive lines are
                        // created.
                        _contractModificationService.ValidateLines(form.SelectedLines);
                        _contractModificationReadjustAdditiveService.CreateAdditiveLinesByContractLines(_additive, form.SelectedLines);

                        // Rebinds the grid, because the grid holds a copy of the list and does not
                        // see new lines on its own.
                        FillControlsLines(_additive.Lines);
                        RefreshDocTotal(_additive);
                    }
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex, false);
            }
        }

        /// <summary>
        /// Runs after any cell edit, but acts only when the focused column is the additive percent.
        /// </summary>
        private void gridViewLines_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                if (view == null) return;

                // The line is read from the selected row of the form's view rather than from the
                // event arguments; a null selection ends the handler quietly.
                ContractAdditiveLine additiveLine = viewAdditiveReadjustLine.GetSelected<ContractAdditiveLine>();
                if (additiveLine == null) return;

                if (IsEditingAdditivePercent(view))
                {
                    // Both the line and the additive are flagged as modified, so a percent edit
                    // counts as a change for the whole document.
                    additiveLine.SetModifyState();
                    // The total sums AdditiveLineTotal from the line objects, so it reflects
                    // whatever the line holds after the edit.
                    RefreshDocTotal(_additive);

                    _additive.SetModifyState();
                    // Redraws the focused row so values shown in that row are repainted.
                    view.RefreshRow(view.FocusedRowHandle);
                }
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex, false);
            }
        }

        private void FormatGridLines(DBContractOne db, GridViewExtensionsHelper ext)
        {
            var visibleColumns = GetVisibleColumns();

            // Builds a lookup that shows the additive type's description in the TypeId column
            // instead of its raw ID.
            var tipoAditivoFG = GridViewExtensionAdapter
                .CreateFormatGridParam<ContractAdditiveType>
                              (db, ContractAdditiveLine.FieldsName.TypeId, TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.ID
                                , new string[] { TableAdapterDomain<ContractAdditiveTypeEnum>.FieldsName.Description });

            viewAdditiveReadjustLine.FormatGrid(visibleColumns,
                                    ext.UnitMeasureExtension(),
                                    ext.MeasurementByExtension(),
                                    ext.UsageExtension(),
                                    ext.BillingTypeExtension(),
                                    ext.RecurrenceTypeExtension(),
                                    ext.LineSourceExtension(),
                                    tipoAditivoFG);

            // Editable columns are set before read-only ones, and the item code is then given a
            // linked button.
            SetEditableColumns();
            SetReadOnlyColumns();
            viewAdditiveReadjustLine.Columns[ContractLineAbstract.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            FormatStringFromQtdAndPrice();
            viewAdditiveReadjustLine.BestFitColumns();
        }

        private TableAdapterFieldCollection GetVisibleColumns()
        {
            // A blank line is created only to reach its column metadata.
            ContractAdditiveLine line = new ContractAdditiveLine();
            return new TableAdapterFieldCollection
            {
                line.Collumns[ContractAdditiveLine.FieldsName.ItemCode],
                line.Collumns[ContractAdditiveLine.FieldsName.ItemName],
                line.Collumns[ContractAdditiveLine.FieldsName.MeasureUnitId],
                line.Collumns[ContractAdditiveLine.FieldsName.Quantity],
                line.Collumns[ContractAdditiveLine.FieldsName.PriceUnit],
                line.Collumns[ContractAdditiveLine.FieldsName.LineTotal],
                line.Collumns[ContractAdditiveLine.FieldsName.QuantityBalance],
                line.Collumns[ContractAdditiveLine.FieldsName.LineTotalBalance],
                line.Collumns[ContractAdditiveLine.FieldsName.BillingType],
                line.Collumns[ContractAdditiveLine.FieldsName.RecurrenceType],
                line.Collumns[ContractAdditiveLine.FieldsName.InstallmentsTotal],
                line.Collumns[ContractAdditiveLine.FieldsName.DueDate],
                line.Collumns[ContractAdditiveLine.FieldsName.BirthdayDate],
                line.Collumns[ContractAdditiveLine.FieldsName.AdditivePercent],
                line.Collumns[ContractAdditiveLine.FieldsName.AdditiveQuantity],
                line.Collumns[ContractAdditiveLine.FieldsName.AdditivePriceUnit],
                line.Collumns[ContractAdditiveLine.FieldsName.AdditiveLineTotal],
                line.Collumns[ContractAdditiveLine.FieldsName.AdditiveNewQuantityBalance],
                line.Collumns[ContractAdditiveLine.FieldsName.AdditiveNewTotalBalance],
                line.Collumns[ContractAdditiveLine.FieldsName.Notes]
            };
        }

        private void SetEditableColumns()
        {
            List<string> editableFields = new List<string>
            {
                 ContractAdditiveLine.FieldsName.AdditivePercent
            };

            // Additive percent is editable only while the form is in add or update mode.
            viewAdditiveReadjustLine.SetEditable(editableFields, _mainForm.IsFormAddOrUpdate());
        }

        private void SetReadOnlyColumns()
        {
            List<string> readOnlyFields = new List<string>
            {
                 ContractAdditiveLine.FieldsName.ItemCode
            };

            GridViewFormatHelper.SetReadOnlyColumns(viewAdditiveReadjustLine, readOnlyFields, true);
        }

        private void FormatStringFromQtdAndPrice()
        {
            // Ties the quantity and unit price columns to the measure unit column for display
            // formatting.
            UnitMeasureGridHelper formatHelper = new UnitMeasureGridHelper(viewAdditiveReadjustLine);
            formatHelper.SetUnitFieldName(ContractAdditiveLine.FieldsName.MeasureUnitId);
            formatHelper.SetQuantityFieldNames(ContractAdditiveLine.FieldsName.Quantity);
            formatHelper.SetValueFieldNames(ContractAdditiveLine.FieldsName.PriceUnit);
        }

        private void CreateContextMenuOnAdditiveLineView()
        {
            // Outside add mode no context menu is attached, so lines cannot be removed.
            if (!_mainForm.IsFormAdd()) return;
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add(new ToolStripMenuItem("Remover".i18n(), Resources._1405640401_document_delete1, ContextMenuItemRemoveClick));
            _mainForm.gridAdditiveReadjustLine.ContextMenuStrip = menu;
        }

        private void ContextMenuItemRemoveClick(object sender, EventArgs e)
        {
            try
            {
                RemoveAdditiveLine();
            }
            catch (Exception ex)
            {
                _mainForm.ShowMessageError(ex, false);
            }
        }

        private void SetEnable()
        {
            // The line selection button is both shown and enabled only in add mode.
            _mainForm.btnLineSelectionAdditiveReadjust.Enabled = _mainForm.btnLineSelectionAdditiveReadjust.Visible = _mainForm.IsFormAdd();
        }

        private void FillControlsLines(List<ContractAdditiveLine> lines)
        {
            // Lines marked Deleted are hidden; the grid gets a new list, so adding to or removing
            // from it leaves _additive.Lines unchanged.
            viewAdditiveReadjustLine.GridControl.DataSource = lines.Where(c => c.StateRecord != eState.Deleted).ToList();
            viewAdditiveReadjustLine.BestFitColumns();
        }

        private void RefreshDocTotal(ContractAdditive additive)
        {
            // Example: lines with totals 100 (New), 50 (Deleted) and 30 show a total of 130.
            _mainForm.txtAdditiveReadjustTotal.EditValue = GetDocTotal(_additive.Lines);
        }

        private void CheckAdditivePrice(List<ContractAdditiveLine> additiveLines)
        {
            StringBuilder errosStringBuilder = new StringBuilder();

            // Each line is checked inside its own try, so every failing line is reported instead
            // of stopping at the first.
            foreach (var line in additiveLines)
            {
                try
                {
                    // A zero additive percent is reported with the item code and name.
                    if (line.AdditivePercent == decimal.Zero) throw new Exception("% Aditivo não informado para o item [{0}]-[{1}].".i18n(line.ItemCode, line.ItemName));

                    line.CheckIfAdditivePriceIsLessThanPriceUnit();
                }
                catch (Exception ex)
                {
                    errosStringBuilder.AppendLine(ex.Message);
                }
            }

            string errors = errosStringBuilder.ToString();
            // All collected messages are thrown together under one heading, one message per line.
            if (!string.IsNullOrEmpty(errors)) throw new Exception("Aditivo de reajuste:".i18n() + "\n" + errors);
        }

        private decimal GetDocTotal(List<ContractAdditiveLine> lines)
        {
            return lines.Where(c => c.StateRecord != eState.Deleted).Sum(x => x.AdditiveLineTotal);
        }

        private void RemoveAdditiveLine()
        {
            ContractAdditiveLine additiveLine = viewAdditiveReadjustLine.GetSelected<ContractAdditiveLine>();
            if (additiveLine == null) return;

            // New lines are removed outright; other lines stay in the list flagged Deleted, which
            // hides them from the grid and leaves them out of totals and validation.
            if (additiveLine.StateRecord == eState.New) _additive.Lines.Remove(additiveLine);
            else additiveLine.StateRecord = eState.Deleted;

            FillControlsLines(_additive.Lines);
            RefreshDocTotal(_additive);
        }

        internal ContractAdditive GetAdditiveToSave()
        {
            // Deleted lines are skipped in the checks but remain in the returned additive.
            var lines = _additive.Lines.Where(c => !eState.Deleted.Equals(c.StateRecord)).ToList();
            CheckAdditivePrice(lines);
            return _additive;
        }

        private bool IsEditingAdditivePercent(GridView view)
        {
            // Compares field names only, so any edit made while that column is focused counts as a
            // percent edit.
            return view.FocusedColumn.FieldName == ContractAdditiveLine.FieldsName.AdditivePercent;
        }

        private void SetAllText()
        {
            // Applies the button's text from its own setting.
            _mainForm.btnLineSelectionAdditiveReadjust.SetText();
        }
    }
}
