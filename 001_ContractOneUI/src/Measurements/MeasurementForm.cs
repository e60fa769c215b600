using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Undertakings.Products.UndertakingProducts;
using ContractOne.UI.Contracts;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using Obberel;
using Obberel.DI;
using Obberel.DI.B1.CenterCosts;
using Obberel.DI.B1.Projects;
using Obberel.DI.B1.Usages;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using Usage = Obberel.DI.B1.Usages.Usage;

namespace ContractOne.UI.Measurements
{
    public partial class MeasurementForm : Form, IFormLanguage
    {
        private void FormatTax()
        {
            var dbAdapter = new DBContractOne();
            this.viewTax.FormatGrid<MeasurementTax>(dbAdapter);
            this.viewTax.SetVisible(
                new List<string>
                {
                    MeasurementTax.FieldsName.Id,
                    MeasurementTax.FieldsName.MeasurementId,
                    MeasurementTax.FieldsName.ContractTaxId
                },
                false);
            this.viewTax.SetLinkedButton(
                this.viewTax.Columns[MeasurementTax.FieldsName.DocEntry], BoLinkedObject.lf_JournalEntry);
            this.viewTax.SetColors();

            this.viewTax.CreateMenuLocalized();
        }

        private void FormatLine(string companyDb, DBContractOne db)
        {
            try
            {
                // BeginUpdate is paired with EndUpdate in finally, so the grid redraws even if
                // formatting throws.
                viewLine.BeginUpdate();

                var measurementBy = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(
                    db,
                    MeasurementLine.FieldsName.MeasurementById,
                    MeasurementBy.FieldsName.ID,
                    MeasurementBy.FieldsName.Description);

                var lineSource = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(
                    db, MeasurementLine.FieldsName.SourceId,
                    LineSource.FieldsName.ID, LineSource.FieldsName.Description);

                var usage = GridViewExtension.CreateFormatGridParam<Usage>(
                    companyDb,
                    MeasurementLine.FieldsName.UsageId,
                    Usage.FieldsName.ID,
                    Usage.FieldsName.Usage);

                var billingType = GridViewExtensionAdapter.CreateFormatGridParam<BillingType>(
                    db, MeasurementLine.FieldsName.BillingType,
                    BillingType.FieldsName.ID, BillingType.FieldsName.Description);

                var processType = GridViewExtensionAdapter.CreateFormatGridParam<LineProcessType>(
                    db,
                    MeasurementLine.FieldsName.LineProcessType,
                    LineProcessType.FieldsName.ID, LineProcessType.FieldsName.Description);

                var projeto = GridViewExtension.CreateFormatGridParam<ProjectCode>(
                    companyDb, MeasurementLine.FieldsName.PrjCode,
                    ProjectCode.FieldsName.PrjCode, ProjectCode.FieldsName.PrjName);

                var warehouse = GridViewExtension.CreateFormatGridParam<Warehouse>(
                    companyDb,
                    MeasurementLine.FieldsName.WhsCode,
                    Warehouse.FieldsName.WhsCode,
                    Warehouse.FieldsName.WhsName);

                var calculationType = _extensionsHelper.CalculationTypeExprension();

                var saleRepRangeType = GridViewExtensionAdapter.CreateFormatGridParam<SaleRepRangeType>(
                    db,
                    MeasurementLine.FieldsName.SaleRepRangeType,
                    SaleRepRangeType.FieldsName.ID,
                    SaleRepRangeType.FieldsName.Description);

                var productUnit = GridViewExtension.CreateFormatGridParam<UndertakingProduct>(
                    db, MeasurementLine.FieldsName.ProductUnitId,
                    UndertakingProduct.FieldsName.Id,
                    UndertakingProduct.FieldsName.Code);

                var productPriceSource = GridViewExtensionAdapter.CreateFormatGridParam<ProductPriceSource>(
                    db, MeasurementLine.FieldsName.ProductPriceSource,
                    ProductPriceSource.FieldsName.ID, ProductPriceSource.FieldsName.Description);

                // The editable grid starts with an empty list and gets all lookup parameters; the
                // dimension helpers below take this instance, so it must exist before they run.
                _gridEditLine = new GridViewEditable<MeasurementLine>(
                    this.viewLine, new List<MeasurementLine>(), measurementBy, usage,
                    warehouse, projeto, lineSource, billingType, processType, calculationType,
                    saleRepRangeType, productUnit, productPriceSource);

                var listOfDimensions = DBContractOne.GetAll<Dimension>();
                _centerConstHelper.FormatDimensions(this.viewLine, true);
                _centerConstHelper.CreateChooseDimensions(viewLine, _gridEditLine);
                _centerConstHelper.ChangeVisibilityDimensionsCode(viewLine);

                // Internal identifiers, guarantee, correction, sale-report and proration columns
                // are hidden from the user.
                this.viewLine.SetVisible(
                    new List<string>
                    {
                        MeasurementLine.FieldsName.ContractLineId,
                        MeasurementLine.FieldsName.Id,
                        MeasurementLine.FieldsName.MeasurementId,
                        MeasurementLine.FieldsName.Quantity,
                        MeasurementLine.FieldsName.Guarantee,
                        MeasurementLine.FieldsName.GuaranteeTotal,
                        MeasurementLine.FieldsName.UsageId,
                        MeasurementLine.FieldsName.LineTotal,
                        MeasurementLine.FieldsName.Corrected,
                        MeasurementLine.FieldsName.ValueBeforeCorrection,
                        MeasurementLine.FieldsName.LineNumSbo,
                        MeasurementLine.FieldsName.ProductExpression,
                        MeasurementLine.FieldsName.ProductExpressionFinal,
                        MeasurementLine.FieldsName.GuaranteedStatusId,
                        MeasurementLine.FieldsName.SaleReportValueSource,
                        MeasurementLine.FieldsName.SaleReportValueBase,
                        MeasurementLine.FieldsName.SaleRepValueAfterCalc,
                        MeasurementLine.FieldsName.InstallmentDocTotal,
                        MeasurementLine.FieldsName.MeasurementLineSource,
                        MeasurementLine.FieldsName.MsrValueBeforeGrossUp,
                        MeasurementLine.FieldsName.DiscProratedMsr,
                        MeasurementLine.FieldsName.TotalAfterDiscProratedMsr,
                    }, false);

                var editable = new List<string>
                {
                    MeasurementLine.FieldsName.MeasurementById,
                    MeasurementLine.FieldsName.MeasurementValue,
                    MeasurementLine.FieldsName.UsageId,
                    MeasurementLine.FieldsName.Notes,
                };

                // A pending correction keeps the preliminary value and quantity columns read-only;
                // they are added to the editable list only otherwise.
                if (!currMeasurement.IsPendingCorrection())
                {
                    editable.Add(MeasurementLine.FieldsName.PreliminaryMeasurementValue);
                    editable.Add(MeasurementLine.FieldsName.PreliminaryQuantity);
                }

                this.viewLine.SetEditable(editable, true);

                // The light green background marks exactly the columns made editable above, so the
                // colouring must use the same list after the preliminary columns may have been
                // added.
                editable.ForEach(c => viewLine.Columns[c].AppearanceCell.BackColor = System.Drawing.Color.LightGreen);

                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.ItemCode],
                    BoLinkedObject.lf_Item);

                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.TaxTotal],
                    ShowLineTax, false);

                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.QuantityBalance],
                    BalanceLinkedButtonClick, false);
                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.LineTotalBalance],
                    BalanceLinkedButtonClick, false);
                this.viewLine.SetLinkedButton(
                    viewLine.Columns[MeasurementLine.FieldsName.MeasurementValue],
                    lnkShowMeasurementValueForm_OnClick, false);

                this.viewLine.SetLinkedButton(
                    viewLine.Columns[MeasurementLine.FieldsName.ContractLineItemId],
                    LnkContractLineItem_OnClick, false);

                this.viewLine.CreateMenuExportLocalized();
                                                         
                this.viewLine.CellValueChanged += viewLine_CellValueChanged;

                // These columns only open linked screens through their buttons, so their values
                // are read-only.
                viewLine.Columns[MeasurementLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
                viewLine.Columns[MeasurementLine.FieldsName.TaxTotal].OptionsColumn.ReadOnly = true;
                viewLine.Columns[MeasurementLine.FieldsName.ContractLineItemId].OptionsColumn.ReadOnly = true;

                FormatMsrValue();

                viewLine.ShowingEditor += ViewLine_ShowingEditor;

                // Quantities show six decimals and discount shows two.
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n6", MeasurementLine.FieldsName.MeasurementQuantityTotal);
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n6", MeasurementLine.FieldsName.QuantityBalance);
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n2", MeasurementLine.FieldsName.Discount);

                // Notes are limited to 100 characters at entry.
                var repositoryItemTextEdit = new RepositoryItemTextEdit { MaxLength = 100 };

                this.viewLine.Columns[MeasurementLine.FieldsName.Notes].ColumnEdit = repositoryItemTextEdit;

                _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;

                SetUserFieldsInGridColumns();

                EnableUserField();
            }
            finally
            {
                viewLine.EndUpdate();
            }
        }

        private void ViewLine_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {              
                var line = GetSelectedLine();        

                // With no selected line there is nothing to decide, so the editor opens with the
                // column's current settings.
                if (Verify.IsNull(line)) return;

                if (currMeasurement.AllowChangeIfAddOrIsCorrection())
                {
                    var columnOptions = viewLine.Columns[MeasurementLine.FieldsName.MeasurementValue].OptionsColumn;
                    // This applies only to the measurement value cell. Installment, recurrence,
                    // contract-line-item or available-product lines are locked, and the flag is
                    // recomputed each time an editor opens because it is shared by the whole
                    // column.
                    columnOptions.ReadOnly =
                        IsFocusedMeasurementValue() && (line.IsBillingInstallment() || line.IsBillingRecurrence() || 0 != line.ContractLineItemId || currMeasurement.AvailableProduct);
                }

                if (IsFocusedMeasurementById())
                {
                    // The measurement-by editor opens only for lines billed by measurement that
                    // are not a price guarantee and have no contract line item; otherwise the edit
                    // is cancelled.
                    e.Cancel = (!line.IsBillingMeasurement()
                                || line.IsPriceGuarantee() || 0 != line.ContractLineItemId);
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                // Lines can be removed only while the measurement is being inserted; in any other
                // state the request is ignored without a message.
                if (Verify.IsEqualStateRecord(currMeasurement, eState.stInsert))
                {
                    MeasurementLine measurementLineSelected = viewLine.GetSelected<MeasurementLine>();

                    if (measurementLineSelected is null)
                        throw new Exception(
                            LanguageExtension.i18n("Por favor, selecione uma linha da medição"));

                    // A line that exists only in memory is dropped from the list, and a stored
                    // line is only flagged for deletion, so the save can remove it from the
                    // database.
                    if (measurementLineSelected.StateRecord == eState.stInsert)
                    {
                        _gridEditLine.Lines.Remove(measurementLineSelected);

                        currMeasurement.RemoveOriginalMsrLine(measurementLineSelected);
                    }
                    else
                    {
                        measurementLineSelected.StateRecord = eState.stDelete;

                        currMeasurement.RemoveOriginalMsrLine(measurementLineSelected);
                    }

                    // The line's taxes are removed whatever its state, so the tax grid and totals
                    // no longer count the removed line.
                    currMeasurement.RemoveMsrTaxAndMsrLineTax(measurementLineSelected);

                    // Controls are refilled before the additional expenses percentage is
                    // recalculated, so the recalculation runs after the line and its taxes are
                    // gone.
                    this.FillControls();

                    currMeasurement.RecalcAdditionalExpensesPercent();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void FormatMsrValue()
        {
            var antMsr = new RepositoryItemTextEdit();
            antMsr.DisplayFormat.FormatString = "n6";
            antMsr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            // The measurement value column is formatted as a rate with six decimals through the
            // grid helper.
            grdLine.SetGridFormat
                (viewLine.Columns[MeasurementLine.FieldsName.MeasurementValue], BoDataType.dt_RATE, 6);
        }

        private void ShowLineTax(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var lineSel = viewLine.GetSelected<MeasurementLine>();
                lineSel.RefreshTaxTotal();
                var form =
                    new MeasurementLineTaxForm(lineSel.Taxes, GetCompany(((EditText)txtCompanyId).Text.To<int>()), currMeasurement);

                // The setting is checked after the tax form is built but before it is shown, so
                // when changes are not allowed the dialog never opens and only a status bar
                // message appears.
                if(!Setting.GetSetting().AllowChangeTaxesApproveMeasurement)
                {
                    base.SetTextOnStatusBar(LanguageExtension.i18n("Não permitido alterar imposto"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    return;
                }

                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                { 
                    // Closing the dialog with OK changes nothing further when the measurement is
                    // not being added and is not a correction.
                    if (!currMeasurement.AllowChangeIfAddOrIsCorrection()) return;

                    // A pending correction or pending preliminary measurement is moved into update
                    // mode, so the tax change is saved as a modification.
                    if (currMeasurement.IsPendingCorrection() || currMeasurement.IsPendingPreliminaryMeasurment())
                    {
                        currMeasurement.RemoveMeasurement();
                        currMeasurement.SetModifyState();
                        UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                        SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
                    }

                    // Marking the line as updated keeps it in the set of lines written on save;
                    // without it the new taxes stay only in memory.
                    if (currMeasurement.StateRecord == eState.stUpdate)
                    {
                        lineSel.StateRecord = eState.stUpdate;
                        UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                        SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
                    }

                    // Totals are refreshed from the line outward, with line tax first and then the
                    // measurement total, before the controls reread them.
                    lineSel.RefreshTaxTotal();
                    currMeasurement.RefreshTotal();
                    FillControls();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void viewLine_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                var fieldsChangedTax = new List<string>
                {
                    MeasurementLine.FieldsName.MeasurementValue,
                    MeasurementLine.FieldsName.UsageId,
                    MeasurementLine.FieldsName.Notes,
                    MeasurementLine.FieldsName.MeasurementById
                };

                var FieldsChangedAdditionalExpense = new List<string>
                {
                    MeasurementLine.FieldsName.MeasurementValue,
                    MeasurementLine.FieldsName.Discount
                };

                var line = viewLine.GetSelected<MeasurementLine>();
                if (line == null)
                    return;

                // Changing the value or the measurement-by field resets the line's tax fields, and
                // only a value change also updates installment totals.
                if (this.IsFocusedMeasurementValue() || this.IsFocusedMeasurementById())
                    line.ChangeFieldsOfTaxWhenChangeMsrLineValue();

                if (IsFocusedMeasurementValue()) SetDocTotalOfInstallments(line);

                // Only these columns affect tax, so the tax grid is redrawn just for them;
                // Discount is absent here but still triggers the expense recalculation below.
                if (fieldsChangedTax.Contains(e.Column.FieldName))
                    grdTax.RefreshDataSource();

                line.RefreshTotalPreliminary();

                if (FieldsChangedAdditionalExpense.Contains(e.Column.FieldName))
                    currMeasurement.RecalcAdditionalExpensesPercent();
            }
            catch (NotEnoughBalanceLineException ex)
            {
                SetTextOnStatusBar(ex.Message, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void BalanceLinkedButtonClick(object sender, ButtonPressedEventArgs buttonPressedEventArgs)
        {
            try
            {
                var measurementLine = GetSelectedLine();

                ContractLineBalanceForm.ShowBalanceForm(measurementLine);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private MeasurementLine GetSelectedLine()
        {
            var measurementLine = viewLine.GetSelected<MeasurementLine>();

            return measurementLine;
        }

        private void SetBinds()
        {
            //Cabeçalho
            binds.Add(Measurement.FieldsName.ContractId, txtContractId);
            binds.Add(Measurement.FieldsName.Id, txtId);
            binds.Add(Measurement.FieldsName.SequenceNumber, sequenceNumberEdit);
            binds.Add(Measurement.FieldsName.StatusId, cboStatus);
            binds.Add(Measurement.FieldsName.DateAdd, txtDocDate);
            binds.Add(Measurement.FieldsName.DocEntry, txtDocEntry);
            binds.Add(Measurement.FieldsName.Comments, txtComments);
            binds.Add(Measurement.FieldsName.GuaranteeTotal, txtGuaranteeTotal);
            binds.Add(Measurement.FieldsName.DocTotal, txtDocTotal);
            binds.Add(Measurement.FieldsName.TaxTotal, this.txtTaxTotal);
            binds.Add(Measurement.FieldsName.DiscTotal, txtDiscountTotal);
            binds.Add(Measurement.FieldsName.PayTotal, txtPayTotal);
            binds.Add(Measurement.FieldsName.ValueProvision, txtValueProvision);
            binds.Add(Measurement.FieldsName.CardCode, txtCardCode);
            binds.Add(Measurement.FieldsName.CardName, txtCardName);
            binds.Add(Measurement.FieldsName.CompanyId, txtCompanyId);
            binds.Add(Measurement.FieldsName.DownPaymentTotal, txtDownPays);
            binds.Add(Measurement.FieldsName.SourceId, cboSource);
            binds.Add(Measurement.FieldsName.StatusInvoiceId, cboStatusInvoice);
            binds.Add(Measurement.FieldsName.GroupNum, txtGroupNum);
            binds.Add(Measurement.FieldsName.ReferenceDateInitial, editDateTermInitial);
            binds.Add(Measurement.FieldsName.ReferenceDateFinal, editDateTermFinal);
            binds.Add(Measurement.FieldsName.TX_CodCei, txtTX_CodCei);
            binds.Add(Measurement.FieldsName.AdditionalExpenseTotal, txtAdditionalExpenses);

            // Field handlers are attached after all binds are registered, so every bound field is
            // found.
            SetChangedColumn();
        }

        private void SetChangedColumn()
        {
            // Each header field change refills only its bound control, so fields with no bind are
            // skipped.
            currMeasurement.Collumns.ForEach(c => c.PropertyChanged += (s, e) =>
            {
                if (s is not TableAdapterField field)
                    return;

                if (binds.ContainsKey(field.Name))
                    binds.FillControl(field);
            });
        }

        private void FormatContract()
        {
            ((EditText) this.txtCompanyId).Enabled = false;
            this.txtCompanyName.Enabled = false;

            // The contract query is built with the current user name, so the choose list shows
            // that user's contracts.
            Contract contract = DBContractOne.CreateObject<Contract>();

            TableQuery queryContract = Contract.GetQuery(contract, Program.GetUserName(), true);

            var chooseCardCodeName = new ChooseFromListHelper(
                this.txtContractId,
                this.txtAlternateNumber,
                queryContract,
                Contract.FieldsName.Id,
                Contract.FieldsName.AlternateNumber,
                LanguageExtension.i18n("Procurar por Parceiros de Negócios")
            );

            // Only these five columns appear in the contract choose list.
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.CardName);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.DocTotal);

            chooseCardCodeName.AfterTryGetRecord += this.choose_AfterTryGetRecord;
        }
    }
}
