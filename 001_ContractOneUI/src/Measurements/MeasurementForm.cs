/*
 * Edits one contract measurement in a Windows form. It covers the header fields, lines, taxes,
 * discounts, products, additional expenses, down payments, required documents and their
 * attachments. The constructor first shapes every grid and the header bindings, then points them
 * at the measurement's own collections, refills the controls and picks the form mode. The shared
 * state is currMeasurement, with _contract, the binds dictionary and the editable lines grid,
 * whose list is a separate copy of the measurement's lines. Most actions follow the same order:
 * ReadHeader to keep what the user typed, then the change, then a refill through FillControls. OK
 * writes the whole measurement through the measurement service inside one transaction.
 */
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
using Obberel.DI.B1.PaymentTerms;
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
        /// <summary>
        /// Shapes the tax grid from the MeasurementTax field metadata. It hides the key columns,
        /// links DocEntry to the journal entry and adds colours and a localized menu.
        /// </summary>
        private void FormatTax()
        {
            // Builds its own adapter instead of taking the one the constructor passes to the other
            // Format methods.
            var dbAdapter = new DBContractOne();
            this.viewTax.FormatGrid<MeasurementTax>(dbAdapter);
            // Id, MeasurementId and ContractTaxId are keys that link the tax to its measurement
            // and contract tax, so the user never sees them.
            this.viewTax.SetVisible(
                new List<string>
                {
                    MeasurementTax.FieldsName.Id,
                    MeasurementTax.FieldsName.MeasurementId,
                    MeasurementTax.FieldsName.ContractTaxId
                },
                false);
            // The DocEntry value is treated as a journal entry number, so its linked button opens
            // that entry in the ERP.
            this.viewTax.SetLinkedButton(
                this.viewTax.Columns[MeasurementTax.FieldsName.DocEntry], BoLinkedObject.lf_JournalEntry);
            this.viewTax.SetColors();

            this.viewTax.CreateMenuLocalized();
        }

        /// <summary>
        /// Builds the lookup parameters, the editable grid and the column rules for the measurement
        /// lines. Tables of the ERP company (usage, project, warehouse) are read through companyDb;
        /// the other lookups are given db. Everything runs between BeginUpdate and EndUpdate so the
        /// grid repaints once.
        /// </summary>
        private void FormatLine(string companyDb, DBContractOne db)
        {
            try
            {
                // The finally block always calls EndUpdate, even when a lookup or a column name
                // throws, so the grid is never left frozen.
                viewLine.BeginUpdate();

                // Each parameter ties a line column to a lookup table's key and shown text. Here a
                // line's MeasurementById holds a MeasurementBy ID, and the grid displays that
                // row's Description.
                var measurementBy = GridViewExtensionAdapter.CreateFormatGridParam<MeasurementBy>(
                    db,
                    MeasurementLine.FieldsName.MeasurementById,
                    MeasurementBy.FieldsName.ID,
                    MeasurementBy.FieldsName.Description);

                var lineSource = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(
                    db, MeasurementLine.FieldsName.SourceId,
                    LineSource.FieldsName.ID, LineSource.FieldsName.Description);

                // Usage, project and warehouse lookups come from the ERP company database, which
                // is why they take companyDb and not the add-on adapter.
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

                // The calculation type lookup comes from the helper built with companyDb in the
                // constructor.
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

                // The grid starts on an empty list; the constructor later replaces Lines with a
                // copy of the measurement's lines. Every column lookup is handed in here, so the
                // grid can show descriptions instead of ids.
                _gridEditLine = new GridViewEditable<MeasurementLine>(
                    this.viewLine, new List<MeasurementLine>(), measurementBy, usage,
                    warehouse, projeto, lineSource, billingType, processType, calculationType,
                    saleRepRangeType, productUnit, productPriceSource);

                var listOfDimensions = DBContractOne.GetAll<Dimension>();
                // The center cost helper sets up the dimension columns of the lines, their
                // choose-from-list on the editable grid and the visibility of their code columns.
                _centerConstHelper.FormatDimensions(this.viewLine, true);
                _centerConstHelper.CreateChooseDimensions(viewLine, _gridEditLine);
                _centerConstHelper.ChangeVisibilityDimensionsCode(viewLine);

                // Hides internal keys, computed totals and calculation bases, which the user reads
                // through the linked windows rather than in the grid.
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

                // These are the columns the user may type in. The same list is later painted
                // green, so what is editable and what is marked stay in step.
                var editable = new List<string>
                {
                    MeasurementLine.FieldsName.MeasurementById,
                    MeasurementLine.FieldsName.MeasurementValue,
                    MeasurementLine.FieldsName.UsageId,
                    MeasurementLine.FieldsName.Notes,
                };

                // Preliminary value and quantity are typed only when the measurement is not
                // pending correction. During a correction only the columns above stay open.
                if (!currMeasurement.IsPendingCorrection())
                {
                    editable.Add(MeasurementLine.FieldsName.PreliminaryMeasurementValue);
                    editable.Add(MeasurementLine.FieldsName.PreliminaryQuantity);
                }

                this.viewLine.SetEditable(editable, true);

                // Every editable cell gets a light green background so the user can see at once
                // where typing is allowed.
                editable.ForEach(c => viewLine.Columns[c].AppearanceCell.BackColor = System.Drawing.Color.LightGreen);

                // The item code opens the ERP item record.
                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.ItemCode],
                    BoLinkedObject.lf_Item);

                // The tax total opens the line's tax window through ShowLineTax, where taxes may
                // be changed when the settings allow it.
                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.TaxTotal],
                    ShowLineTax, false);

                // Both balance columns open the same contract line balance window for the selected
                // line.
                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.QuantityBalance],
                    BalanceLinkedButtonClick, false);
                this.viewLine.SetLinkedButton(
                    this.viewLine.Columns[MeasurementLine.FieldsName.LineTotalBalance],
                    BalanceLinkedButtonClick, false);
                // The measured value opens the window that explains how that value was calculated.
                this.viewLine.SetLinkedButton(
                    viewLine.Columns[MeasurementLine.FieldsName.MeasurementValue],
                    lnkShowMeasurementValueForm_OnClick, false);

                // The contract line item column opens the items the line is measured by.
                this.viewLine.SetLinkedButton(
                    viewLine.Columns[MeasurementLine.FieldsName.ContractLineItemId],
                    LnkContractLineItem_OnClick, false);

                this.viewLine.CreateMenuExportLocalized();
                                                         
                // Each finished cell edit recalculates tax fields, installment totals, preliminary
                // totals and expense percentages; see viewLine_CellValueChanged.
                this.viewLine.CellValueChanged += viewLine_CellValueChanged;

                // These three columns carry linked buttons, but their values may not be typed
                // over.
                viewLine.Columns[MeasurementLine.FieldsName.ItemCode].OptionsColumn.ReadOnly = true;
                viewLine.Columns[MeasurementLine.FieldsName.TaxTotal].OptionsColumn.ReadOnly = true;
                viewLine.Columns[MeasurementLine.FieldsName.ContractLineItemId].OptionsColumn.ReadOnly = true;

                // The measured value is shown with six decimals.
                FormatMsrValue();

                // ShowingEditor decides, cell by cell, whether an editor may open, based on how
                // the focused line is billed.
                viewLine.ShowingEditor += ViewLine_ShowingEditor;

                // Quantities and the quantity balance show six decimals and the discount shows
                // two, so fractional quantities are not rounded on screen.
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n6", MeasurementLine.FieldsName.MeasurementQuantityTotal);
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n6", MeasurementLine.FieldsName.QuantityBalance);
                GridViewFormatHelper.FormatNumericColumn(viewLine, "n2", MeasurementLine.FieldsName.Discount);

                // Notes are capped at 100 characters in the editor.
                var repositoryItemTextEdit = new RepositoryItemTextEdit { MaxLength = 100 };

                this.viewLine.Columns[MeasurementLine.FieldsName.Notes].ColumnEdit = repositoryItemTextEdit;

                // Removing a line through the grid goes to a handler that also cleans up the
                // measurement's taxes and original lines.
                _gridEditLine.OnRemoveList += _gridEditLine_OnRemoveList;

                // User field columns must exist before EnableUserField runs, because it looks them
                // up by name and skips any it cannot find.
                SetUserFieldsInGridColumns();

                EnableUserField();
            }
            finally
            {
                viewLine.EndUpdate();
            }
        }

        /// <summary>
        /// Runs before a line cell opens its editor. It locks the measured value column and can
        /// cancel the edit of the measured-by column, based on how the focused line is billed.
        /// </summary>
        private void ViewLine_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {              
                var line = GetSelectedLine();        

                // With no selected line there is nothing to judge, so the editor opens under the
                // current rules.
                if (Verify.IsNull(line)) return;

                // This runs only while the measurement is being added or corrected. ReadOnly is
                // set on the whole column, but it is worked out again every time an editor opens.
                // For example, focusing the measured value of a line with ContractLineItemId 7
                // makes it read only; then focusing Notes sets the flag back to false.
                if (currMeasurement.AllowChangeIfAddOrIsCorrection())
                {
                    var columnOptions = viewLine.Columns[MeasurementLine.FieldsName.MeasurementValue].OptionsColumn;
                    // The value is locked for installment or recurrence billing, for lines
                    // measured through contract line items, and when the measurement takes its
                    // value from products.
                    columnOptions.ReadOnly =
                        IsFocusedMeasurementValue() && (line.IsBillingInstallment() || line.IsBillingRecurrence() || 0 != line.ContractLineItemId || currMeasurement.AvailableProduct);
                }

                if (IsFocusedMeasurementById())
                {
                    // The measured-by basis can be chosen only for a line billed by measurement
                    // that has no price guarantee and no contract line items; otherwise the editor
                    // is cancelled.
                    e.Cancel = (!line.IsBillingMeasurement()
                                || line.IsPriceGuarantee() || 0 != line.ContractLineItemId);
                }
            }
            catch (Exception ex)
            {
                // Errors go to a message box instead of escaping the grid event.
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Handles removing a line from the grid. This applies only while the measurement itself is
        /// in insert state; in any other state nothing happens.
        /// </summary>
        private void _gridEditLine_OnRemoveList(object sender, GridViewEditableEventArgs e)
        {
            try
            {
                if (Verify.IsEqualStateRecord(currMeasurement, eState.stInsert))
                {
                    // The line comes from the grid's selection; with none selected the user gets a
                    // message instead of a silent no-op.
                    MeasurementLine measurementLineSelected = viewLine.GetSelected<MeasurementLine>();

                    if (measurementLineSelected is null)
                        throw new Exception(
                            LanguageExtension.i18n("Por favor, selecione uma linha da medição"));

                    // A line never saved is simply dropped from the grid's list; the mismatch with
                    // the measurement's own Lines is settled in cmdOK.
                    if (measurementLineSelected.StateRecord == eState.stInsert)
                    {
                        _gridEditLine.Lines.Remove(measurementLineSelected);

                        currMeasurement.RemoveOriginalMsrLine(measurementLineSelected);
                    }
                    else
                    {
                        // A saved line stays in the list marked for deletion, so the save removes
                        // it from the database.
                        measurementLineSelected.StateRecord = eState.stDelete;

                        currMeasurement.RemoveOriginalMsrLine(measurementLineSelected);
                    }

                    // In both cases the link to the original line and the line's taxes, in the
                    // measurement and line tax lists, are removed, so totals no longer count them.
                    currMeasurement.RemoveMsrTaxAndMsrLineTax(measurementLineSelected);

                    // ReadHeader runs before the refill so the header values the user typed are
                    // not overwritten by the measurement's old values.
                    ReadHeader();
                    this.FillControls();

                    // The additional expense percentages are recalculated against the total left
                    // after the removal.
                    currMeasurement.RecalcAdditionalExpensesPercent();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Shows the measured value column as a rate with six decimals through the grid's format
        /// helper.
        /// </summary>
        private void FormatMsrValue()
        {
            var antMsr = new RepositoryItemTextEdit();
            antMsr.DisplayFormat.FormatString = "n6";
            antMsr.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            grdLine.SetGridFormat
                (viewLine.Columns[MeasurementLine.FieldsName.MeasurementValue], BoDataType.dt_RATE, 6);
        }

        /// <summary>
        /// Opens the selected line's tax window. When the user confirms, the line and the
        /// measurement are put into update state and the totals are refreshed.
        /// </summary>
        private void ShowLineTax(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var lineSel = viewLine.GetSelected<MeasurementLine>();
                // The tax total is refreshed first so the window opens on the line's current
                // taxes.
                lineSel.RefreshTaxTotal();
                using var form =
                    new MeasurementLineTaxForm(lineSel.Taxes, GetCompany(txtCompanyId.Text.To<int>()), currMeasurement);

                // When the setting forbids tax changes, a short error goes to the status bar and
                // the window never opens. The form built above is still disposed by using.
                if(!Setting.GetSetting().AllowChangeTaxesApproveMeasurement)
                {
                    base.SetTextOnStatusBar(LanguageExtension.i18n("Não permitido alterar imposto"), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                    return;
                }

                if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                { 
                    // Outside add or correction, an OK in the window changes nothing on the
                    // measurement.
                    if (!currMeasurement.AllowChangeIfAddOrIsCorrection()) return;

                    // A measurement pending correction or pending preliminary values is taken out
                    // of that state and marked modified, and the OK button switches to Update.
                    if (currMeasurement.IsPendingCorrection() || currMeasurement.IsPendingPreliminaryMeasurment())
                    {
                        currMeasurement.RemoveMeasurement();
                        currMeasurement.SetModifyState();
                        UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                        SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
                    }

                    // In update state the line is marked updated too, so the save writes its new
                    // taxes.
                    if (currMeasurement.StateRecord == eState.stUpdate)
                    {
                        lineSel.StateRecord = eState.stUpdate;
                        UpdateFormMode(cmdOK, BoFormMode.fm_UPDATE_MODE);
                        SetTextButtonTranslation(cmdOK, BoFormMode.fm_UPDATE_MODE);
                    }

                    // Line total, then measurement total, then header read and refill. Each step
                    // feeds the next, so the header shows the new tax total.
                    lineSel.RefreshTaxTotal();
                    currMeasurement.RefreshTotal();
                    ReadHeader();
                    FillControls();
                }
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Reacts to a finished cell edit in the lines grid. It keeps taxes, installment totals,
        /// preliminary totals and expense percentages in step with the edited line.
        /// </summary>
        private void viewLine_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            try
            {
                // Editing any of these columns can change the line's taxes, so the tax grid is
                // refreshed.
                var fieldsChangedTax = new List<string>
                {
                    MeasurementLine.FieldsName.MeasurementValue,
                    MeasurementLine.FieldsName.UsageId,
                    MeasurementLine.FieldsName.Notes,
                    MeasurementLine.FieldsName.MeasurementById
                };

                // Editing any of these columns changes the base of the additional expense
                // percentages.
                var FieldsChangedAdditionalExpense = new List<string>
                {
                    MeasurementLine.FieldsName.MeasurementValue,
                    MeasurementLine.FieldsName.Discount
                };

                var line = viewLine.GetSelected<MeasurementLine>();
                if (line == null)
                    return;

                // These two checks use the focused column, while the list checks below use
                // e.Column. Tax fields are recalculated after a change to the measured value or to
                // its basis.
                if (this.IsFocusedMeasurementValue() || this.IsFocusedMeasurementById())
                    line.ChangeFieldsOfTaxWhenChangeMsrLineValue();

                // For a line billed by installments, the installment total follows the new
                // measured value.
                if (IsFocusedMeasurementValue()) SetDocTotalOfInstallments(line);

                if (fieldsChangedTax.Contains(e.Column.FieldName))
                    grdTax.RefreshDataSource();

                // Runs on every edit, so preliminary totals always match the line. For example, a
                // Discount edit skips the tax refresh but still recalculates the expenses, and a
                // Notes edit refreshes only the tax grid.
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

        /// <summary>
        /// Opens the contract line balance window for the selected line, from either balance
        /// column.
        /// </summary>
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

        /// <summary>
        /// Returns the line selected in the lines grid. Its callers treat null as no selection.
        /// </summary>
        private MeasurementLine GetSelectedLine()
        {
            var measurementLine = viewLine.GetSelected<MeasurementLine>();

            return measurementLine;
        }

        /// <summary>
        /// Maps each Measurement field name to the control that shows it. FillControls, ReadHeader
        /// and cmdOK all go through this map to move values between the measurement and the screen.
        /// </summary>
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
            binds.Add(Measurement.FieldsName.UndertakingId, txtUndId);

            // Runs after every binding is added, because the change handler only refreshes fields
            // that are in binds.
            SetChangedColumn();
        }

        /// <summary>
        /// Hooks every field of the measurement, so a value set in code, such as by a service,
        /// reaches its bound control without a full refill.
        /// </summary>
        private void SetChangedColumn()
        {
            currMeasurement.Collumns.ForEach(c => c.PropertyChanged += (s, e) =>
            {
                // Only TableAdapterField senders carry a field name; any other sender is ignored.
                if (s is not TableAdapterField field)
                    return;

                // Fields that have no control are skipped.
                if (binds.ContainsKey(field.Name))
                    binds.FillControl(field);
            });
        }

        /// <summary>
        /// Sets up the header pickers: contract by number or alternate number, company, payment
        /// term and undertaking. Each picker shows the chosen record's name beside its code.
        /// </summary>
        private void FormatContract()
        {
            // The company is shown but never typed here; it comes from the contract company
            // window.
            this.txtCompanyId.Enabled = false;
            this.txtCompanyName.Enabled = false;

            Contract contract = DBContractOne.CreateObject<Contract>();

            // The contract query is built for the current user's name, so the picker lists the
            // contracts that query returns.
            TableQuery queryContract = Contract.GetQuery(contract, Program.GetUserName(), true);

            var chooseCardCodeName = new ChooseFromListHelper(
                this.txtContractId,
                this.txtAlternateNumber,
                queryContract,
                Contract.FieldsName.Id,
                Contract.FieldsName.AlternateNumber,
                LanguageExtension.i18n("Procurar por Parceiros de Negócios")
            );

            // These are the only columns the contract picker shows.
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.Id);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.AlternateNumber);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.CardName);
            chooseCardCodeName.VisbleColumns.Add(Contract.FieldsName.DocTotal);

            // After a contract is found, the form reloads it so the line and company windows work
            // with it.
            chooseCardCodeName.AfterTryGetRecord += this.choose_AfterTryGetRecord;

            // The header's company and payment term show their names; the term is typed or picked among the ERP's.
            new ChooseFromListHelper(txtCompanyId, txtCompanyName, new TableQuery(DBContractOne.CreateObject<CompanySource>(), false), CompanySource.FieldsName.Id, CompanySource.FieldsName.CompanyName, LanguageExtension.i18n("Empresas"));
            new ChooseFromListHelper(txtGroupNum, txtButtonGroupName, new TableQuery(new PaymentTerm(Program.GetCompanyDb()), false), PaymentTerm.FieldsName.GroupNum, PaymentTerm.FieldsName.PymntGroup, LanguageExtension.i18n("Condições de pagamento"));
            // The undertaking is picked among the add-on's undertakings, with its name shown
            // beside the id.
            new ChooseFromListHelper(txtUndId, txtBtnUndName, new TableQuery(DBContractOne.CreateObject<ContractOne.DI.Undertakings.Undertaking>(), false), ContractOne.DI.Undertakings.Undertaking.FieldsName.Id, ContractOne.DI.Undertakings.Undertaking.FieldsName.Name, LanguageExtension.i18n("Empreendimentos"));
        }

        #region Screen
        /// <summary>
        /// Field name to control. SetBinds fills it once, and every header refill or read goes
        /// through it.
        /// </summary>
        private readonly Dictionary<string, System.Windows.Forms.Control> binds = new Dictionary<string, System.Windows.Forms.Control>();
        /// <summary>
        /// Resolved from the kernel in the constructor; it validates, adds and updates measurements
        /// and applies a contract company source.
        /// </summary>
        private readonly ContractOne.DI.Contracts.Measurements.Services.IMeasurementService _measurementService;
        private readonly GridViewExtensionsHelper _extensionsHelper;
        private readonly ContractOne.DI.Sbo.DimensionService _dimensionService;
        private readonly CenterConstHelper _centerConstHelper;
        /// <summary>
        /// Created in FormatLine, so anything that reads it must run after FormatLine. Its Lines
        /// list is a copy of the measurement's lines, not the same list.
        /// </summary>
        private GridViewEditable<MeasurementLine> _gridEditLine;
        /// <summary>
        /// Either given by the caller, loaded for the measurement, or replaced when the user picks
        /// another contract.
        /// </summary>
        private Contract _contract;
        /// <summary>
        /// The measurement on screen. The tax, discount and document grids are bound straight to
        /// its collections, so edits there change it directly.
        /// </summary>
        private Measurement currMeasurement;

        /// <summary>A saved measurement, shown in the mode given (update while it may be edited, otherwise view).</summary>
        public MeasurementForm(Measurement measurement, BoFormMode formMode) : this(null, measurement, formMode)
        {
        }

        /// <summary>
        /// A measurement of the contract: a new one (add mode) is saved by OK; a saved one is updated
        /// while it waits for approval, correction or its preliminary values, and only viewed otherwise.
        /// </summary>
        public MeasurementForm(Contract contract, Measurement measurement, BoFormMode formMode)
        {
            // Builds the controls, then the grids and bindings, then fills them from the
            // measurement. Each step depends on the one before it.
            InitializeComponent();
            var companyDb = Program.GetCompanyDb();
            var db = new DBContractOne();
            _measurementService = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Contracts.Measurements.Services.IMeasurementService>(this);
            _extensionsHelper = new GridViewExtensionsHelper(companyDb);
            _dimensionService = new ContractOne.DI.Sbo.DimensionService();
            _centerConstHelper = new CenterConstHelper(_dimensionService);
            currMeasurement = measurement;
            // Without a contract, the measurement's ContractId loads it; the measurement itself is
            // used here, so it must not be null.
            _contract = contract ?? new ContractOne.DI.Contracts.Queries.ContractQuery().GetContractById(measurement.ContractId);

            // The service check on the measurement's contract runs before any grid or binding is
            // set up.
            _measurementService.ValidClassificationUser(currMeasurement.ContractId);

            // FormatLine must come before the lines are assigned and before SetFormMode, because
            // both use the editable grid it creates.
            FormatContract();
            FormatLine(companyDb, db);
            FormatTax();
            FormatDocuments(db);
            // The status, source and invoice status lists are filled before the bindings are used,
            // so bound values match the listed items.
            cboStatus.FillValuesBy<MeasurementStatus, MeasurementStatusEnum>(db);
            cboSource.FillValuesBy<MeasurementSource, MeasurementSourceEnum>(db);
            cboStatusInvoice.FillValuesBy<MeasurementStatusInvoice, MeasurementStatusInvoiceEnum>(db);
            SetBinds();
            binds.SetDataSourceInformation(currMeasurement);

            // ToList gives the grid its own list. Removing a line in the grid leaves
            // currMeasurement.Lines unchanged until cmdOK reconciles the two.
            _gridEditLine.Lines = currMeasurement.Lines.ToList();
            // Taxes and discounts are bound directly, so grid edits reach the measurement without
            // any copy.
            grdTax.DataSource = currMeasurement.Taxes;
            grdDiscount.DataSource = currMeasurement.Discounts;
            // Each document's attachments are loaded before the document grids show them.
            currMeasurement.Documents.ForEach(c => c.FillAttachments());
            // Expenses and products are loaded only for a saved measurement; with Id 0 there is
            // nothing stored to read.
            if (currMeasurement.Id != 0) currMeasurement.FillAdditionalExpenses();
            if (currMeasurement.Id != 0) currMeasurement.FillProducts();
            grdDoc.DataSource = currMeasurement.Documents;
            // Both document grids show the same list, so a change through one appears in the other
            // after a refresh.
            gridDoc.DataSource = currMeasurement.Documents;
            FillControls();
            FillAttachments();
            new LinkedButtonHelper().SetContract(lnkContract, txtContractId);

            // The mode is set last because it turns the edit controls and the OK text on or off.
            SetFormMode(formMode);
            // The undertaking can be changed in add and update mode only.
            txtUndId.Enabled = txtBtnUndName.Enabled = FormMode != BoFormMode.fm_VIEW_MODE;
            SetAllText();
        }

        /// <summary>The header, totals and lines as the measurement holds them now.</summary>
        private void FillControls()
        {
            // Header values come from the measurement through binds, then the lines grid and the
            // other grids are refreshed.
            binds.FillControls(currMeasurement);
            // With no contract loaded, the alternate number is left empty.
            txtAlternateNumber.Text = _contract?.AlternateNumber;
            _gridEditLine.FillAll();
            grdTax.RefreshDataSource();
            grdDiscount.RefreshDataSource();
            // Deleted products stay in the measurement until the save but are hidden from the
            // grid.
            gridMsrProduct.DataSource = currMeasurement.Products.Where(p => p.StateRecord != eState.Delete).ToList();
        }

        /// <summary>What the user typed or picked in the header, read into the measurement while it may be changed, so a refill keeps it.</summary>
        private void ReadHeader()
        {
            // In view mode the screen is never read, so nothing changes the measurement.
            if (FormMode == BoFormMode.fm_ADD_MODE || FormMode == BoFormMode.fm_UPDATE_MODE) binds.FillClass(currMeasurement);
        }

        /// <summary>
        /// Picks the mode the form really uses. Add stays add; update or edit becomes update only
        /// when the measurement can still be edited; anything else becomes view. For example, EDIT
        /// on a measurement that cannot be edited opens read only with an OK button.
        /// </summary>
        private void SetFormMode(BoFormMode formMode)
        {
            BoFormMode mode;
            if (formMode == BoFormMode.fm_ADD_MODE)
                mode = BoFormMode.fm_ADD_MODE;
            else if ((formMode == BoFormMode.fm_UPDATE_MODE || formMode == BoFormMode.fm_EDIT_MODE) && currMeasurement.IsEditbale())
                mode = BoFormMode.fm_UPDATE_MODE;
            else
                mode = BoFormMode.fm_VIEW_MODE;

            // One flag drives the grid, the header fields and all the line, product and document
            // buttons, so they always agree with the mode.
            var editable = mode != BoFormMode.fm_VIEW_MODE;
            _gridEditLine.ReadOnly = !editable;
            txtDocDate.Enabled = txtComments.Enabled = editDateTermInitial.Enabled = editDateTermFinal.Enabled = editable;
            btnCtrLines.Enabled = btnCntCompSource.Enabled = btnProducts.Enabled = editable;
            buttonNewDoc.Enabled = buttonRemoveDoc.Enabled = buttonNewAttachFile.Enabled = buttonRemoveAttachFile.Enabled = cmdDocOpen.Enabled = editable;

            UpdateFormMode(cmdOK, mode);
            SetTextButtonTranslation(cmdOK, mode);
        }

        /// <summary>
        /// The OK button text follows the mode: Inserir for add, Atualizar for update or edit, and
        /// OK otherwise.
        /// </summary>
        private void SetTextButtonTranslation(Obberel.UI.Button pButton, BoFormMode pBoFormMode)
        {
            switch (pBoFormMode)
            {
                case BoFormMode.fm_ADD_MODE:
                    pButton.Text = LanguageExtension.i18n("&Inserir");
                    break;
                case BoFormMode.fm_UPDATE_MODE:
                case BoFormMode.fm_EDIT_MODE:
                    pButton.Text = LanguageExtension.i18n("&Atualizar");
                    break;
                default:
                    pButton.Text = LanguageExtension.i18n("&OK");
                    break;
            }
        }

        /// <summary>
        /// The company comes from the measurement, by the id shown in the header.
        /// </summary>
        private CompanySource GetCompany(int companyId) => currMeasurement.GetCompany(companyId);

        /// <summary>
        /// With no focused column the check compares against null and returns false.
        /// </summary>
        private bool IsFocusedMeasurementValue() => MeasurementLine.FieldsName.MeasurementValue.Equals(viewLine.FocusedColumn?.FieldName);

        private bool IsFocusedMeasurementById() => MeasurementLine.FieldsName.MeasurementById.Equals(viewLine.FocusedColumn?.FieldName);

        /// <summary>A line billed by installments bills what is measured: its installment total follows the measured value.</summary>
        private void SetDocTotalOfInstallments(MeasurementLine line)
        {
            // For example, a line billed with installments and measured at 1500 gets an
            // installment total of 1500; any other line keeps its own.
            if (line.IsBillingWithInstallments())
                line.InstallmentDocTotal = line.MeasurementValue;
        }

        /// <summary>
        /// Adds the measurement's user field columns to the lines grid and to the editable grid.
        /// </summary>
        private void SetUserFieldsInGridColumns()
        {
            UserFieldsHelper.FormatGrid(currMeasurement.LinesUserFields, viewLine, _gridEditLine);
        }

        /// <summary>The lines' user fields are typed only while the measurement may be changed.</summary>
        private void EnableUserField()
        {
            // Editable only while adding or correcting, the same rule the measured value column
            // follows.
            var editable = currMeasurement.AllowChangeIfAddOrIsCorrection();
            foreach (var uf in currMeasurement.LinesUserFields)
            {
                // Each user field's column is named UserFieldItems. followed by the prefixed field
                // name; a field with no column is skipped.
                var column = viewLine.Columns["UserFieldItems." + ContractOne.Domain.Prefix.UserFieldName(uf.FieldName)];
                if (column != null) column.OptionsColumn.AllowEdit = editable;
            }
        }

        /// <summary>
        /// Saves the measurement and closes. In view mode it only closes with OK; otherwise it
        /// reads the header, reconciles the lines and then adds or updates inside a transaction.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (FormMode != BoFormMode.fm_ADD_MODE && FormMode != BoFormMode.fm_UPDATE_MODE)
                {
                    DialogResult = System.Windows.Forms.DialogResult.OK;
                    Close();
                    return;
                }

                // The header is read first, so the saved values are what the user sees.
                binds.FillClass(currMeasurement);
                // Lines taken out of the grid before they were saved leave the measurement too.
                foreach (var line in currMeasurement.Lines.Where(c => !_gridEditLine.Lines.Contains(c)).ToList())
                    currMeasurement.Lines.Remove(line);

                // The wait cursor is reset after the transaction, and also in the catch, so a
                // failed save never leaves it showing.
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Complete is called only after the service call returns. When that call throws,
                // the transaction is disposed without Complete, and the form stays open showing
                // the error.
                using (var trans = TransManager.GetTrans())
                {
                    if (FormMode == BoFormMode.fm_ADD_MODE)
                    {
                        // a new measurement goes to approval (or stays preliminary with no total), as the other creators set it;
                        // chosen again at each OK, as a refused OK's choice is no longer right
                        if (currMeasurement.StatusEnum == MeasurementStatusEnum.None || currMeasurement.IsPendingApproval() || currMeasurement.IsPendingPreliminaryMeasurment()) currMeasurement.SetPendingOrPreliminaryInvoice();
                        _measurementService.AddMeasurement(currMeasurement);
                    }
                    else
                        _measurementService.UpdateMeasurement(currMeasurement);
                    trans.Complete();
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

                // Only a successful save reaches this point; the dialog then closes with OK.
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Closes without saving; changes made to the in-memory measurement are not written.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Reads the whole header into the measurement when the date changes, in add or update mode
        /// only. Later steps that use DateAdd then see the new date.
        /// </summary>
        private void txtDocDate_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (FormMode != BoFormMode.fm_ADD_MODE && FormMode != BoFormMode.fm_UPDATE_MODE) return;
                binds.FillClass(currMeasurement);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void txtCardCode_EditValueChanged(object sender, EventArgs e)
        {
            // Raised while the designer builds the controls too, before the link exists.
            if (lnkCardCode == null) return;
            // The card code link is enabled only when a card code is shown.
            lnkCardCode.Enabled = !string.IsNullOrEmpty(txtCardCode.Text);
        }

        /// <summary>The chosen contract's alternate number is shown beside its number.</summary>
        private void choose_AfterTryGetRecord(object sender, ChooseFromListEventArgs e)
        {
            try
            {
                // Parses the chosen contract number and replaces _contract. The line selection and
                // company windows then work with the newly chosen contract.
                _contract = new ContractOne.DI.Contracts.Queries.ContractQuery().GetContractById(txtContractId.Text.To<int>());
                txtAlternateNumber.Text = _contract?.AlternateNumber;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The measurement's document in the ERP: the inbound fiscal note when approval applies, else the purchase invoice.</summary>
        private void linkedButtonInvoice_Click(object sender, EventArgs e)
        {
            try
            {
                // The object type is passed as its number to open the measurement's DocEntry.
                var objectType = currMeasurement.CheckApproval()
                    ? Obberel.DI.B1.Documents.eDocumentObjectType.NotaFiscalEntrada
                    : Obberel.DI.B1.Documents.eDocumentObjectType.Faturas;
                new LinkedButtonHelper().ShowDocument(sender, currMeasurement.DocEntry, (int)objectType);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The ERP down payments this measurement may draw on, as the down payment service lists them for a measurement.</summary>
        private void lnkDownPayByMeasur_Click(object sender, EventArgs e)
        {
            try
            {
                // The down payment service is resolved on each click and asked for this
                // measurement's down payments.
                var downPayments = ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Contracts.ContractDownPayments.IContractDownPaymentService>(this).GetDownPayments(false, currMeasurement);
                // the window edits in its edit mode (a measurement being edited is in update mode here)
                var form = new DownPaymentMeasurForm(downPayments, currMeasurement, FormMode == BoFormMode.fm_UPDATE_MODE ? BoFormMode.fm_EDIT_MODE : FormMode);
                // the measurement's down payment total is what it draws from them
                form.FormClosed += (s, a) => { if (!IsDisposed) { ReadHeader(); currMeasurement.DownPaymentTotal = currMeasurement.MsrDownPayments.Sum(d => d.PaidSum); FillControls(); } };
                // The window is shown without blocking, so its closing handler does the refresh.
                // IsDisposed guards against this form being closed first.
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The measurement's additional expenses: those OK gives go into the measurement and its expenses total.</summary>
        private void lkAdditionalExpenses_Click(object sender, EventArgs e)
        {
            try
            {
                // the expenses' percentages are of the measurement's total as its lines give it now
                ReadHeader();
                currMeasurement.RefreshTotal();
                var form = new MeasurementAdditionalExpenseForm(FormMode, currMeasurement);
                // Cancelling leaves the measurement and its expenses untouched.
                if (form.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
                // The commands the window returns are applied to the measurement by the additional
                // expense service before the refill.
                ContractOne.DependencyInjection.AppContractOneKernel.Resolve<ContractOne.DI.Contracts.Measurements.MeasurementAdditionalExpenses.IMeasurementAdditionalExpenseService>(this)
                    .SynchronizeAdditionalExpenses(currMeasurement, form.CreateAdditionalExpenseCommands.ToList());
                FillControls();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The measurement is billed by the company chosen among the contract's companies.</summary>
        private void btnCntCompSource_Click(object sender, EventArgs e)
        {
            try
            {
                // Non-modal. The closing handler acts only on an OK with a company chosen, and
                // only while this form still exists.
                var form = new ContractCompanySourceListForm(_contract);
                form.FormClosed += (s, a) =>
                {
                    if (IsDisposed || form.DialogResult != System.Windows.Forms.DialogResult.OK || form.SelectedCntCompSource == null) return;
                    ReadHeader();
                    // The service fills the measurement from the chosen contract company source,
                    // using the ERP company database. The refill then shows the new company data.
                    _measurementService.SetMeasurementByContractCompanySrc(currMeasurement, form.SelectedCntCompSource, Program.GetCompanyDb());
                    FillControls();
                };
                form.Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The released contract lines the user picks become the measurement's lines.</summary>
        private void btnCtrLines_Click(object sender, EventArgs e)
        {
            try
            {
                // Only released contract lines are offered, and the window is disposed when the
                // method ends.
                using var form = new ContractLinesSelectionForm(_contract.Lines.Where(c => c.Liberated).ToList());
                if (form.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;

                ReadHeader();
                // The lines are built with the header date, which ReadHeader has just taken from
                // the date control.
                currMeasurement.FillLinesBy(_contract, form.SelectedLines, currMeasurement.DateAdd);
                // The grid gets a fresh copy of the rebuilt lines, replacing its old list.
                _gridEditLine.Lines = currMeasurement.Lines.ToList();
                currMeasurement.RefreshTotal();
                FillControls();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The undertaking's products the user picks become the measurement's products.</summary>
        private void btnProducts_Click(object sender, EventArgs e)
        {
            try
            {
                ReadHeader();
                // The products are those of the measurement's undertaking as read from the header,
                // so an undertaking just changed there is the one used.
                var products = DBContractOne.GetAll<UndertakingProduct>(new KeyValuePair<string, object>(UndertakingProduct.FieldsName.UndertakingId, currMeasurement.UndertakingId));
                // The unit ids of the current, non-deleted products are handed to the selection
                // window along with the undertaking's products.
                var form = new Undertakings.Products.UndertakingProducts.UndertakingProductSelectionForm(products, currMeasurement.Products.Where(p => p.StateRecord != eState.Delete).Select(p => p.ProductUnitId));
                if (form.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
                // The selection is applied as additions and removals against the measurement's
                // products.
                currMeasurement.AddOrRemoveProducts(form.Selecteds);
                FillControls();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the window that matches the selected line's calculation.
        /// </summary>
        private void lnkShowMeasurementValueForm_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var line = GetSelectedLine();
                if (line == null) return;
                // how the line's measured value was calculated, in the window of its calculation (none for a line with none)
                Obberel.UI.Form form = line.IsCalculationExpression() ? new MeasurementLineExpressionForm(line)
                    : line.IsCalculationSaleReport() ? new MeasurementLineSaleGuaranteedForm(line)
                    : line.IsCalculationExpApp() ? new MeasurementLineExpAppForm(line)
                    : line.IsCalculationScript() ? new MeasurementLineCalcTypeScriptForm(line)
                    : line.IsCalculationSpreadSheet() ? new MeasurementLineExpenseForm(line)
                    : line.IsInstallmentMinValue() ? new MeasurementLineGuaranteedForm(line) : null;
                // A line with none of these calculations opens nothing.
                form?.ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the items window for the selected line. After an OK, the lines grid and the totals
        /// are rebuilt from the measurement.
        /// </summary>
        private void LnkContractLineItem_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                var line = GetSelectedLine();
                if (line == null) return;
                ReadHeader();
                // the items the line is measured by: what OK changes replaces the measurement's lines of its contract line
                if (new MeasurementLineItems.MeasurementLineItemsForm(currMeasurement, line, _contract, FormMode).ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
                // The window may have replaced lines, so the grid gets a new copy and the total is
                // recalculated.
                _gridEditLine.Lines = currMeasurement.Lines.ToList();
                currMeasurement.RefreshTotal();
                FillControls();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void itemCreateActivity_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The client's activity form opens with the measurement's partner filled in.
                var sapForms = new SapFormsHelper();
                // The activity menu is opened first, then the form is filled from the measurement.
                sapForms.ClickMenu(sapForms.MenuActivity);
                sapForms.ManagementActivityFormMeasurement(currMeasurement);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void itemViewActivities_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Lists the activities of the measurement's contract and shows them in a window of
                // their own.
                var activities = new ContractOne.DI.Sbo.SboQuery().GetActivitiesSbo(currMeasurement.ContractId, string.Empty);
                new ContractOne.UI.Contracts.SapServices.ActivitiesForm(currMeasurement.ContractId, activities).Show();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion

        #region Documents
        /// <summary>
        /// Shapes both document grids over the same document list and the attachment grid. Focus in
        /// gridViewDoc drives the attachment grid, and focus in viewDoc drives the document label.
        /// </summary>
        private void FormatDocuments(DBContractOne db)
        {
            viewDoc.FormatGrid<MeasurementDocument>(db);
            gridViewDoc.FormatGrid<MeasurementDocument>(db);
            // Both document grids hide the same keys and the date added.
            foreach (var view in new[] { viewDoc, gridViewDoc })
                view.SetVisible(new List<string>
                {
                    MeasurementDocument.FieldsName.Id,
                    MeasurementDocument.FieldsName.MeasurementId,
                    MeasurementDocument.FieldsName.ArchiveId,
                    MeasurementDocument.FieldsName.DateAdd,
                }, false);
            // Moving to another document in gridViewDoc reloads its attachments.
            gridViewDoc.FocusedRowChanged += (s, e) => FillAttachments();

            // The attachment grid has only these three columns, none of them editable.
            gridViewAtach.Columns.AddVisible(ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach.FieldsName.FileName, ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach.FieldsDescription.FileName);
            gridViewAtach.Columns.AddVisible(ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach.FieldsName.ExtensionFile, ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach.FieldsDescription.ExtensionFile);
            gridViewAtach.Columns.AddVisible(ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach.FieldsName.ApprovalStatus, ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach.FieldsDescription.ApprovalStatus);
            gridViewAtach.SetAllEditable(false);
        }

        /// <summary>
        /// Returns null when no row is focused or the focused row is not a document.
        /// </summary>
        private MeasurementDocument GetFocusedDocument() => gridViewDoc.GetFocusedRow() as MeasurementDocument;

        private ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach GetFocusedAttachment() =>
            gridViewAtach.GetFocusedRow() as ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach;

        /// <summary>The attachments of the focused document.</summary>
        private void FillAttachments()
        {
            // With no focused document the grid gets no data source and shows empty.
            gridAttach.DataSource = GetFocusedDocument()?.Attachments;
            gridViewAtach.RefreshData();
        }

        /// <summary>The required document focused on the left: its description and how many files it has.</summary>
        private void viewDoc_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            var doc = viewDoc.GetFocusedRow() as MeasurementDocument;
            // With no document, # is shown; otherwise the description and file count, such as
            // Contract (2). The handler never reads e, so it can be called with null.
            lblDocFileName.Text = doc == null ? "#" : $"{doc.Description} ({doc.Attachments.Count})";
        }

        /// <summary>A file chosen by the user becomes an attachment of the required document focused on the left.</summary>
        private void cmdDocOpen_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the focus in viewDoc, whereas the add-attachment button uses the focus in
                // gridViewDoc.
                var doc = viewDoc.GetFocusedRow() as MeasurementDocument;
                if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
                AddAttachment(doc);
                // The label is redrawn so the file count includes the new attachment.
                viewDoc_FocusedRowChanged(viewDoc, null);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonNewDoc_Click(object sender, EventArgs e)
        {
            try
            {
                // The document takes the measurement's Id, which is 0 while the measurement has
                // not been saved yet.
                var doc = DBContractOne.CreateObject<MeasurementDocument>();
                doc.MeasurementId = currMeasurement.Id;
                currMeasurement.Documents.Add(doc);
                gridViewDoc.RefreshData();
                viewDoc.RefreshData();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        private void buttonRemoveDoc_Click(object sender, EventArgs e)
        {
            try
            {
                var doc = GetFocusedDocument();
                if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
                // A document not saved yet leaves the list; a saved one is deleted on save.
                if (doc.StateRecord == eState.New)
                    currMeasurement.Documents.Remove(doc);
                else
                    doc.StateRecord = eState.Delete;
                // Both document grids and the attachment grid are refreshed after the list change.
                gridViewDoc.RefreshData();
                viewDoc.RefreshData();
                FillAttachments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Adds a file to the document focused in gridViewDoc.
        /// </summary>
        private void buttonNewAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                var doc = GetFocusedDocument();
                if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione uma linha"));
                AddAttachment(doc);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Loads a file the user picks as a new attachment of the document and marks the document
        /// received and modified. Cancelling the dialog returns before anything changes, so the
        /// refill is skipped as well.
        /// </summary>
        private void AddAttachment(MeasurementDocument doc)
        {
            using (var dialog = new System.Windows.Forms.OpenFileDialog())
            {
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
                var attach = DBContractOne.CreateObject<ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach>();
                // The whole file is read into memory. The name keeps only the file part, and the
                // extension keeps its dot, such as .pdf.
                attach.Archive = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(dialog.FileName));
                attach.FileName = System.IO.Path.GetFileName(dialog.FileName);
                attach.ExtensionFile = System.IO.Path.GetExtension(dialog.FileName);
                // The attachment carries the measurement's contract type id.
                attach.ContractTypeId = currMeasurement.ContractTypeId;
                doc.Attachments.Add(attach);
                // Any attachment marks the document received, and the modified state makes the
                // save write it.
                doc.Received = true;
                doc.SetModifyState();
            }
            FillAttachments();
        }

        private void buttonRemoveAttachFile_Click(object sender, EventArgs e)
        {
            try
            {
                var doc = GetFocusedDocument();
                var attach = GetFocusedAttachment();
                if (doc == null) throw new Exception(LanguageExtension.i18n("Selecione um documento"));
                if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
                // An attachment never saved leaves the list; a saved one is marked for deletion on
                // save. Either way the document is marked modified.
                if (attach.StateRecord == eState.New)
                    doc.Attachments.Remove(attach);
                else
                    attach.StateRecord = eState.Delete;
                doc.SetModifyState();
                FillAttachments();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>Saves the focused attachment where the user chooses.</summary>
        private void abrirArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var attach = GetFocusedAttachment();
                if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
                // The translated filter text is joined with the extension. With .pdf that gives
                // Anexo|*.pdf, and the file name is prefilled with the attachment's name.
                using (var dialog = new System.Windows.Forms.SaveFileDialog { FileName = attach.FileName, Filter = LanguageExtension.i18n("Anexo|*") + attach.ExtensionFile })
                {
                    if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK) return;
                    // The bytes come from memory or from the archive; see GetAttachmentBytes.
                    System.IO.File.WriteAllBytes(dialog.FileName, GetAttachmentBytes(attach));
                }
                ShowSucessfullMessage(LanguageExtension.i18n("Operação realizada com sucesso."));
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>Opens the focused attachment with the program the system has for its type.</summary>
        private void visualizarArquivoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var attach = GetFocusedAttachment();
                if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
                // GetTempFileName creates an empty temporary file; its name with the attachment's
                // extension is used, and the empty file is deleted. For example, tmp1A.tmp becomes
                // tmp1A.pdf, and that file is left for the opening program.
                var tempFile = System.IO.Path.GetTempFileName();
                var file = System.IO.Path.ChangeExtension(tempFile, attach.ExtensionFile);
                System.IO.File.Delete(tempFile);
                System.IO.File.WriteAllBytes(file, GetAttachmentBytes(attach));
                DefaultAppFileLauncherHelper.OpenFileWithDefaultApp(file);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>The approval levels of the focused attachment.</summary>
        private void visualizarNiveisDeAprovacaoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                var attach = GetFocusedAttachment();
                if (attach == null) throw new Exception(LanguageExtension.i18n("Selecione um anexo"));
                // The approval flow window opens modally for the focused attachment.
                new MeasurementDocumentApprovalFlowForm(attach).ShowDialog(this);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>A saved attachment's file is read from the archive; a new one from what was loaded.</summary>
        private static byte[] GetAttachmentBytes(ContractOne.DI.Contracts.Measurements.MeasurementDocumentAttach attach)
        {
            // A new attachment, or one with ArchiveId 0, is read from the stream loaded by
            // AddAttachment. A saved one is read from the archive row with that id, and a missing
            // row raises an error.
            if (attach.ArchiveId == 0 || attach.StateRecord == eState.New)
                return attach.Archive.ToArray();
            var archive = DBContractOne.GetByKey<ContractOne.DI.Archives.Archive>(attach.ArchiveId);
            if (archive == null) throw new Exception(LanguageExtension.i18n("Arquivo não encontrado"));
            return archive.File.ToArray();
        }
        #endregion
    }
}
