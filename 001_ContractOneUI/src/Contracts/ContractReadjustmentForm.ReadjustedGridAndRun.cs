/*
 * Sets up the grid of readjusted contract additive lines, drives the readjustment of lines
 * selected in the readjustment grid, and decides which cells of that grid may be edited.
 * FormatGridReadjusteds asks _readjustmentService for the column set under the current
 * GetFilters() result, attaches lookup formatters and sets captions and visibility.
 * FillReadjusteds then binds rows from the same service and filters. ReadjustAsync confirms with
 * the user, runs the service check and save on a background thread, and then reloads through
 * FillGridView. ShowingEditor and ChangeFields handle gridViewReadjustment events and read the
 * focused row as a ReadjustmentContractLine, so both depend on the bound rows being of that type.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.Readjustment;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.UnitMeasures;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using Obberel.UI.Helpers.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Button = Obberel.UI.Button;
using DataTable = System.Data.DataTable;
using Form = Obberel.UI.Form;
using TextBox = Obberel.UI.TextBox;

namespace ContractOne.UI.Contracts
{
    public partial class ContractReadjustmentForm : Form, IFormLanguage
    {
        private void FormatGridReadjusteds()
        {
            // The column set comes from the service under the current filters, so the grid's
            // columns follow the filter state at call time.
            var fields = _readjustmentService.GetReadjustmentedsCollumns(GetFilters());

            // db serves the contract-domain lookups below, while companyDb serves company tables
            // such as usages and warehouses.
            var db = new DBContractOne();

            var companyDb = Program.GetCompanyDb();

            // Each format parameter pairs a grid column holding a stored code with a lookup
            // table's key field and the field shown instead, so a cell shows a description rather
            // than a raw ID.
            var formatBillingType = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.Billings.BillingType>(
                db, ContractAdditiveLine.FieldsName.BillingType, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Billings.BillingTypeEnum>.FieldsName.ID,
                [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Billings.BillingTypeEnum>.FieldsName.Description]);

            var formatRecurrenceType = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.Billings.RecurrenceType>(
              db, ContractAdditiveLine.FieldsName.RecurrenceType, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.ID,
                  [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.Description]);

            // Despite its variable name, this formatter targets the MeasurementById column.
            var formatMeasureUnitId = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.MeasurementBy>(
                db, ContractAdditiveLine.FieldsName.MeasurementById, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.MeasurementByEnum>.FieldsName.ID,
                [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.MeasurementByEnum>.FieldsName.Description]);

            // Despite its variable name, this entry targets the MeasureUnitId column, and its
            // code-to-text dictionary comes straight from UnitMeasurementService rather than from
            // a table lookup.
            var formatMeasurementById = new KeyValuePair<string, Dictionary<object, string>>(ContractAdditiveLine.FieldsName.MeasureUnitId,
                new UnitMeasurementService().GetUnits());

            var formatSourceId = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.LineSource>(
               db, ContractAdditiveLine.FieldsName.SourceId, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.LineSourceNum>.FieldsName.ID,
                  [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.LineSourceNum>.FieldsName.Description]);

            var formatUsageId = GridViewExtension.CreateFormatGridParam<Usage>(companyDb, ContractAdditiveLine.FieldsName.UsageId,
                Usage.FieldsName.ID, [Usage.FieldsName.Usage]);

            var formatSourceIdMult = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.LineSource>(
            db, ContractAdditiveLine.FieldsName.SourceId, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.LineSourceNum>.FieldsName.ID,
            [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.LineSourceNum>.FieldsName.Description]);

            var formatWhsCode = GridViewExtension.CreateFormatGridParam<Warehouse>(companyDb, ContractAdditiveLine.FieldsName.WhsCode,
                Warehouse.FieldsName.WhsCode, [Warehouse.FieldsName.WhsName]);

            var formatTypeId = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.Additivies.ContractAdditiveType>(
                db, ContractAdditiveLine.FieldsName.TypeId, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Additivies.ContractAdditiveTypeEnum>.FieldsName.ID,
                [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Additivies.ContractAdditiveTypeEnum>.FieldsName.Description]);

            var formatFinancialIndexId = GridViewExtension.CreateFormatGridParam<ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex>(
                            db, ContractAdditiveLine.FieldsName.FinancialIndexId, ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.ID,
                            [ContractOne.DI.Contracts.FinancialIndexes.FinancialIndex.FieldsName.Symbol]);

            // Each cost-centre column OcrCode to OcrCode5 gets its own value list from
            // _dimensionService, keyed by dimension number 1 to 5.
            var formatOcrCode = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(1), ContractAdditiveLine.FieldsName.OcrCode);

            var formatOcrCode2 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(2), ContractAdditiveLine.FieldsName.OcrCode2);

            var formatOcrCode3 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(3), ContractAdditiveLine.FieldsName.OcrCode3);

            var formatOcrCode4 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(4), ContractAdditiveLine.FieldsName.OcrCode4);

            var formatOcrCode5 = GridViewExtension.CreateGridParam(_dimensionService.GetCenterConst(5), ContractAdditiveLine.FieldsName.OcrCode5);

            var formatReadjustmentValueType = GridViewExtensionAdapter.CreateFormatGridParam<ContractOne.DI.Contracts.Readjustment.ReadjustmentValueType>(
                db, ContractAdditiveLine.FieldsName.ReadjustmentValueType, Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Readjustment.ReadjustmentValueTypeEnum>.FieldsName.ID,
                [Obberel.DI.TableAdapterDomain<ContractOne.DI.Contracts.Readjustment.ReadjustmentValueTypeEnum>.FieldsName.Description]);

            // All formatters are handed over in one call, after the column set has been built from
            // fields.
            gridViewReadjusteds.FormatGrid(fields,
                  formatBillingType, formatRecurrenceType, formatMeasureUnitId, formatMeasurementById, formatSourceId,
                  formatUsageId, formatSourceIdMult, formatWhsCode, formatFinancialIndexId,
                  formatTypeId, formatOcrCode, formatOcrCode2, formatOcrCode3, formatOcrCode4, formatOcrCode5, formatReadjustmentValueType);

            // The listed names, which mix additive-line, additive and readjustment-line fields,
            // are passed as the grid's visible column set.
            gridViewReadjusteds.SetVisbleOnly(new List<string>
            {
                ContractAdditiveLine.FieldsName.ContractAdditiveId,
                ContractAdditiveLine.FieldsName.ContractId,
                 ContractAdditive.FieldsName.CardCode,
                 ContractAdditive.FieldsName.CardName,
                ReadjustmentContractLine.FieldsName.State1,
                ContractAdditiveLine.FieldsName.ItemCode,
                ContractAdditiveLine.FieldsName.ItemName,
                ContractAdditiveLine.FieldsName.MeasureUnitId,
                ContractAdditiveLine.FieldsName.Quantity,
                ContractAdditiveLine.FieldsName.PriceUnit,
                ContractAdditiveLine.FieldsName.LineTotal,
                ContractAdditiveLine.FieldsName.QuantityBalance,
                ContractAdditiveLine.FieldsName.LineTotalBalance,
                ContractAdditiveLine.FieldsName.UsageId,
                ContractAdditiveLine.FieldsName.TaxRate,
                ContractAdditiveLine.FieldsName.OcrCode,
                ContractAdditiveLine.FieldsName.OcrCode2,
                ContractAdditiveLine.FieldsName.OcrCode3,
                ContractAdditiveLine.FieldsName.OcrCode4,
                ContractAdditiveLine.FieldsName.OcrCode5,
                ContractAdditiveLine.FieldsName.MeasurementById,
                ContractAdditiveLine.FieldsName.BillingType,
                ContractAdditiveLine.FieldsName.RecurrenceType,
                ContractAdditiveLine.FieldsName.InstallmentsTotal,
                ContractAdditiveLine.FieldsName.DueDate,
                ContractAdditiveLine.FieldsName.BirthdayDate,
                ContractAdditiveLine.FieldsName.TypeId,
                ContractAdditiveLine.FieldsName.SourceId,
                ContractAdditiveLine.FieldsName.WhsCode,
                ContractAdditiveLine.FieldsName.FinancialIndexId,
                ContractAdditiveLine.FieldsName.Readjustment,
                ContractAdditiveLine.FieldsName.SuggestedPercentage,
                ContractAdditiveLine.FieldsName.SuggestedReadJustment,
                ContractAdditiveLine.FieldsName.ReadJustmentValue,
                ContractAdditiveLine.FieldsName.PercentageApplied,
                ContractAdditiveLine.FieldsName.ReadJustmentApplied,
                ContractAdditiveLine.FieldsName.ReadjustmentValueType
            });

            // ItemCode is the only column passed as editable, and its ReadOnly flag is then set,
            // so its value cannot be typed over.
            gridViewReadjusteds.SetEditableOnly(new List<string> { ContractAdditiveLine.FieldsName.ItemCode });
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;

            // Single throws if dimension codes 2 to 5 are missing or duplicated in the loaded
            // list. Dimension 1 keeps whatever caption the grid setup gave it.
            var dimensions = DBContractOne.GetAll<Dimension>();

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode2].Caption = dimensions.Single(p => p.DimCode == 2).DimDesc;

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode3].Caption = dimensions.Single(p => p.DimCode == 3).DimDesc;

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode4].Caption = dimensions.Single(p => p.DimCode == 4).DimDesc;

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode5].Caption = dimensions.Single(p => p.DimCode == 5).DimDesc;

            // These assignments come after SetVisbleOnly, so each OcrCode column's final Visible
            // flag is whether its dimension is active.
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode].Visible = _dimensionService.IsActive(1);
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode2].Visible = _dimensionService.IsActive(2);
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode3].Visible = _dimensionService.IsActive(3);
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode4].Visible = _dimensionService.IsActive(4);
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.OcrCode5].Visible = _dimensionService.IsActive(5);

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;

            // ItemCode opens the item record, and ContractAdditiveId routes clicks to
            // lnkReadjustedAdditiveId_OnClick.
            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.ItemCode].SetLinkedButton(Obberel.UI.BoLinkedObject.lf_Items);

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.ContractAdditiveId].SetLinkedButton(lnkReadjustedAdditiveId_OnClick, false);

            // The contract link on ContractId is set up through the shared link-button helper
            // rather than a direct handler.
            _lnkButtonHelper.SetContract(gridViewReadjusteds, ContractAdditiveLine.FieldsName.ContractId);

            gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.LineTotalBalance].Caption = "Saldo".i18n();
            gridViewReadjusteds.Columns[ReadjustmentContractLine.FieldsName.State1].Caption = ReadjustmentContractLine.FieldsDescription.State1;

            // Auto width is turned off before BestFitColumns so each column is sized to its
            // content instead of being squeezed into the view width.
            gridViewReadjusteds.OptionsView.ShowDetailButtons = false;
            gridViewReadjusteds.OptionsView.ColumnAutoWidth = false;
            gridViewReadjusteds.SetColors();

            gridViewReadjusteds.BestFitColumns();

            gridViewReadjusteds.CreateMenuLocalized();
        }

        /// <summary>
        /// Clears and reloads the readjusted grid. Any failure, including an empty result, is
        /// reported as a short warning on the status bar rather than raised to the caller.
        /// </summary>
        private void FillReadjusteds()
        {
            try
            {
                // The data source is cleared first, so if loading fails or returns nothing, the
                // grid is left empty instead of showing rows from an earlier query.
                dataGridReadjusteds.DataSource = null;

                var table = _readjustmentService.GetReadjusteds(GetFilters());

                // An empty table is turned into an exception so it follows the same warning path
                // as a service error. Count is compared as an int against decimal zero through
                // implicit conversion.
                if (table.Rows.Count == decimal.Zero)
                    throw new Exception("Nenhum registro encontrado".i18n());

                dataGridReadjusteds.DataSource = table;

                gridViewReadjusteds.BestFitColumns();
            }
            catch (Exception ex)
            {
                SetTextOnStatusBar(ex.Message, Obberel.UI.BoMessageTime.bmt_Short, Obberel.UI.BoStatusBarMessageType.smt_Warning);
            }
        }

        /// <summary>
        /// A percent type with five decimal places allows values such as 4.12345 percent.
        /// </summary>
        private void FormatTextPerReadjustment()
        {
            txtPerReadjustment.DataType = Obberel.UI.BoDataType.dt_PERCENT;
            txtPerReadjustment.DecimalPlaces = 5;
        }

        /// <summary>
        /// Returns whether the focused readjustment line is billed by line value, and ShowingEditor
        /// uses that to allow the date-base columns to be edited.
        /// </summary>
        private bool ChangeNewDueDateBase()
        {
            var line = gridViewReadjustment.GetFocusedRow() as ReadjustmentContractLine;
            return line.IsBillingByLineValue();
        }

        /// <summary>
        /// Returns whether the focused line comes from a recurrent customer, and that gates editing
        /// of KeepApportionmentConfig.
        /// </summary>
        private bool ChangeFieldKeepApportionmentConfig()
        {
            var line = gridViewReadjustment.GetFocusedRow() as ReadjustmentContractLine;
            return line.IsLineFromCustomerRecurrent();
        }

        private void EnableControls()
        {
            // A single chained assignment enables every listed control only while the readjustment
            // tab is selected, and disables them all on any other tab.
            btnSetSelecteds.Enabled =
            btnReadjustment.Enabled =
            cboFinancialIndex.Enabled =
            dateIndiceStart.Enabled =
            dateIndiceEnd.Enabled =
            txtPerReadjustment.Enabled =
            groupBox3.Enabled = tabControl.SelectedTabPage.Equals(tabPageReadjustment);

            // The date label reads birthday date on the readjustment tab and readjustment date
            // otherwise.
            staticTextDate.Text = tabControl.SelectedTabPage.Equals(tabPageReadjustment) ? "Data de Aniversário".i18n() : "Data de Reajuste".i18n();
        }

        private void CleanFields()
        {
            // The filter editors are set to an empty string, and the date filters are then
            // refilled by FillDateFilters instead of being blanked.
            editTextCompanyId.EditValue =
            editTextButtonCompanyContract.EditValue =
            editTextCardCode.EditValue =
            editTextButtonCardName.EditValue =
            editTextContractId.EditValue =
            txtClassificationId.EditValue =
            txtClassificationDesc.EditValue =
            editTextButtonContractCardName.EditValue =
            txtRepresentativeCode.EditValue =
            txtRepresentativeName.EditValue = string.Empty;
            FillDateFilters();
        }

        /// <summary>
        /// Removes selected row handles below zero, which in an XtraGrid view are group rows, so
        /// only data rows remain selected.
        /// </summary>
        private void ValidSelectedes()
        {
            var selected = gridViewReadjustment.GetSelectedRows();
            foreach (int index in selected)
            {
                if (index < 0)
                    gridViewReadjustment.UnselectRow(index);
            }
        }

        /// <summary>
        /// Keeps percentage and value in step for the focused line. Editing the percent
        /// recalculates the value, editing the value recalculates the percent, and each event
        /// handles only the one column that changed.
        /// </summary>
        private void ChangeFields(DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var line = gridViewReadjustment.GetFocusedRow() as ReadjustmentContractLine;

            if (e.Column.FieldName == ReadjustmentContractLine.FieldsName.ReadjustmentPercent)
                _readjustmentService.ChangeReadjustmentValue(line);

            // A change to either the new birthday date or the new due date base recalculates the
            // installment total.
            if ((e.Column.FieldName == ReadjustmentContractLine.FieldsName.NewBirthdayDate) || (e.Column.FieldName == ReadjustmentContractLine.FieldsName.NewDueDateBase))
                ChangeNewInstallmentTotal();

            if (e.Column.FieldName == ReadjustmentContractLine.FieldsName.ReadjustmentValue)
                _readjustmentService.ChangeReadjustmentePercentage(line);

        }

        /// <summary>
        /// Cancels the cell editor when the focused line does not allow the focused column to be
        /// edited.
        /// </summary>
        private void ShowingEditor(System.ComponentModel.CancelEventArgs e)
        {
            // The three date-base columns can be edited only on lines billed by line value.
            if ((IsFieldNewDueDateBase() || IsFieldNewDateBillingBase()) ||
                (IsFieldNewReferenceDate()))
                e.Cancel = !ChangeNewDueDateBase();

            // This check is on a different column from the date checks above, so at most one of
            // the two assignments applies to any given cell.
            if (IsFieldKeepApportionmentConfig())
                e.Cancel = !ChangeFieldKeepApportionmentConfig();
        }

        /// <summary>
        /// Each helper compares a field name against the focused column of the readjustment grid.
        /// </summary>
        private bool IsFieldNewDueDateBase()
            => ReadjustmentContractLine.FieldsName.NewDueDateBase.Equals(gridViewReadjustment.FocusedColumn.FieldName);
        private bool IsFieldNewDateBillingBase()
            => ReadjustmentContractLine.FieldsName.NewDateBillingBase.Equals(gridViewReadjustment.FocusedColumn.FieldName);

        private bool IsFieldNewReferenceDate()
            => ReadjustmentContractLine.FieldsName.NewReferenceDate.Equals(gridViewReadjustment.FocusedColumn.FieldName);

        public bool IsFieldKeepApportionmentConfig()
            => ReadjustmentContractLine.FieldsName.KeepApportionmentConfig.Equals(gridViewReadjustment.FocusedColumn.FieldName);

        /// <summary>
        /// Throws when no line is selected, so the caller must handle that error. A No answer
        /// returns without changing anything.
        /// </summary>
        private async Task ReadjustAsync()
        {
            var rows = GetSelectedsHelper.GetSelectedList<ReadjustmentContractLine>(gridViewReadjustment);
            if (rows.IsEmpty())
                throw new Exception("Nenhuma linha selecionada.".i18n());

            var dialogResult = MessageBox("Deseja realmente reajustar os itens selecionados?".i18n(), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult != DialogResult.Yes)
                return;

            // The parameters are captured before the background task starts, so the save uses the
            // values that stood when the user confirmed.
            var diffParams = GetDiffParams();

            // Service events are attached before the work starts so that notifications raised
            // during the save are received.
            SignEventsFromServiceBilling(_readjustmentService);

            // The button is disabled for the run and re-enabled in finally even if the service
            // throws. In that case the exception propagates, and the reload, the wait-form close
            // and the success message are skipped.
            btnReadjustment.Enabled = false;

            try
            {
                await Task.Run(() =>
                {
                    // The pending-approval check runs first. If it throws, AddAndSaveAdditives is
                    // never reached for these rows.
                    _readjustmentService.CheckForAdditiveApprovalPending(rows);
               
                    _readjustmentService.AddAndSaveAdditives(rows, diffParams);
                });

            }
            finally
            {
                btnReadjustment.Enabled = true;
            }

            // The grids are reloaded only after a successful save, so they show the new state.
            FillGridView();

            CloseWaitForm();

            ShowSucessfullMessage("Operação realizada com sucesso.".i18n());
        }

        /// <summary>
        /// Shows a wait cursor while the base dates are applied to the selected lines. Errors are
        /// shown to the user, and finally restores the normal cursor in both cases.
        /// </summary>
        private void btnAlterParamsOfSelecteds_Click(object sender, EventArgs e)
        {
            try
            {
                SetCursor(Cursors.WaitCursor);
                SetDatesOfSelecteds();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                SetCursor(Cursors.Default);
            }
        }

        /// <summary>
        /// Clears the rounding and base-date inputs, and reports any error in a message instead of
        /// letting it escape the click handler.
        /// </summary>
        private void btnClearDataBases_Click(object sender, EventArgs e)
        {
            try
            {
                CleanFiledsBase();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void CleanFiledsBase()
        {
            txtRounding.Text =
              txtNewReferenceDate.Text =
            txtNewBillingDateBase.Text =
                txtNewBirthDayBase.Text =
                txtNewDueDateBase.Text = "";
        }

        /// <summary>
        /// Loads project descriptions and applies them to the PrjCode column of the readjusted
        /// grid.
        /// </summary>
        private void SetProjectDesc()
        {
            new ProjectCodeHelper()
                .FillPrjDesc()
                .SetProjectDesc(gridViewReadjusteds.Columns[ContractAdditiveLine.FieldsName.PrjCode]);
        }
    }
}
