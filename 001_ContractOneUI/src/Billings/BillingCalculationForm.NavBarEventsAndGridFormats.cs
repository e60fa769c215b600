/*
 * Wires the billing calculation form's navigation-bar links and a few editor events to form
 * operations, and sets up the form's grid views. Each event handler runs its action inside
 * try/catch and sends any exception to ShowMessageError; most also reset the cursor in finally.
 * Handlers that change data (allow bill group, bill, the cancels) first reload the affected grid
 * and close the wait form, then show the error. FormatGrids is the single entry point for grid
 * setup. It calls one formatter per view; each binds the view to a domain type with FormatGrid,
 * limits the visible columns with SetVisbleOnly, and then adds read-only columns, summaries,
 * numeric formats or linked buttons.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.DocumentExpressions;
using ContractOne.Infra;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Obberel.UI.Form, IFormLanguage
    {
        #region NavbarControl

        /// <summary>
        /// Runs AllowBillGroup. On failure the contract grid is reloaded, the wait form closed and
        /// the error shown, in that order. The finally block resets the cursor to default whether
        /// the action succeeds or fails.
        /// </summary>
        private void NavBarItemAllowBillGroup_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                AllowBillGroup();
            }
            catch (Exception ex)
            {
                try
                {
                    // This reload has its own try/catch that discards any second exception, so the
                    // exception later passed to ShowMessageError is always the one from
                    // AllowBillGroup.
                    FillGridContract();
                }
                catch (Exception)
                {
                }

                CloseWaitForm();

                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Runs Bill. On failure it reloads the measurement apportionment grid, which is the same
        /// grid CancelMsrApp works on, rather than the contract grid.
        /// </summary>
        private void NavBarItemBill_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                Bill();
            }
            catch (Exception ex)
            {
                // The grid is reloaded before the wait form is closed and the message is shown, so
                // the user sees refreshed rows behind the error.
                FillGridMsrApp();

                CloseWaitForm();

                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Cancels measurements that are waiting for sales-report allowance. On failure only that
        /// waiting grid is reloaded before the wait form closes.
        /// </summary>
        private void NavBarItemCancelMsr_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CancelMsrWaitingAllowSalesReport();
            }
            catch (Exception ex)
            {
                FillGridMsrWaitingAllowSalesReport();
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same pattern as the handler above, but it cancels and reloads the measurement
        /// apportionment grid.
        /// </summary>
        private void NavBarItemCancelMsrApp_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CancelMsrApp();
            }
            catch (Exception ex)
            {
                FillGridMsrApp();
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Same pattern again for billing documents: cancel, and on failure reload the billing grid
        /// before the error is shown.
        /// </summary>
        private void NavBarItemCancelBilling_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CancelBilling();
            }
            catch (Exception ex)
            {
                FillGridBilling();
                CloseWaitForm();
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Search just runs FillGrid. Because the failing call is the load itself, nothing is
        /// reloaded and no wait form is closed here; only the error is shown and the cursor reset.
        /// </summary>
        private void NavBarItemSearch_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                FillGrid();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Toggles the filter split container. Unlike the action handlers, there is no finally
        /// block, so the cursor is left as it is.
        /// </summary>
        private void NavBarItemFilter_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                SetSplitContainerFilterAllowCollap();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Clears the contract filter parameters. There is no reload or cursor reset, so the grids
        /// keep their rows until the next search.
        /// </summary>
        private void NavBarItemCleanFilter_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Opens the allowance information. Errors are only shown; the form state is not touched.
        /// </summary>
        private void NavBarItemAllowInfo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                ShowAllowInfo();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Passes the form's shared _billCalcQuery, the same object SetGridViewLine reads for the
        /// allow-bill-type lookup, with the flag set to true.
        /// </summary>
        private void NavBarItemAttention_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CreateNotificationExceptionIfNecessary(_billCalcQuery, true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Only stores the mouse-up arguments in CurrentMouseEventArgs. The try/catch wraps a plain
        /// assignment.
        /// </summary>
        private void NavBarControlBillCalc_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                CurrentMouseEventArgs = e;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion NavbarControl

        #region Custom Events

        /// <summary>
        /// Re-evaluates which date editors are enabled each time the checkbox changes.
        /// </summary>
        private void ChkUseDatesFromBillCalc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                EnableDatesForMarketingDoc();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// The value is read from SelectAllContracts, not from sender, so ListAllContract follows
        /// that checkbox whichever control raised the event.
        /// </summary>
        private void ChkListContractFromBillCalc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ListAllContract = SelectAllContracts.Checked;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Builds the context menu used to select grid lines. The selection itself is done by the
        /// two handlers below, which differ only in the calculation type they pass.
        /// </summary>
        private void NavBarItemCheckItems_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            try
            {
                CreateContextMenuToSelectLines();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// This event-signature overload delegates to the overload that takes a calculation type.
        /// It resets the cursor in finally because the check pass may have set a wait cursor.
        /// </summary>
        private void CheckLinesFromContractsSelecteds(object sender, EventArgs e)
        {
            try
            {
                // None checks the lines of the selected contracts that are not sales-report
                // calculations.
                CheckLinesFromContractsSelecteds(DI.Contracts.Billings.CalculationTypeEnum.None);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// Passes CalculationTypeEnum.Report, so only lines of that calculation type are checked
        /// for the selected contracts.
        /// </summary>
        private void CheckLinesFromContractsSelectedsAndTypeReport(object sender, EventArgs e)
        {
            try
            {
                CheckLinesFromContractsSelecteds(DI.Contracts.Billings.CalculationTypeEnum.Report);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
            finally
            {
                CursorHelper.SetCursor(this, Cursors.Default);
            }
        }

        /// <summary>
        /// When the start date loses focus and the month-year pattern is valid, the end date is
        /// moved to the last day of the start date's month, at the time LastHour sets. For example,
        /// a start date in March gives an end date on the last day of March.
        /// </summary>
        private void TxtStartDate_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // DateTime.MinValue is what the editor returns with no date, and nothing is
                // derived from an empty start date.
                if (DateTime.MinValue.Equals(txtStartDate.DateTime))
                    return;

                // With an invalid pattern the end date keeps whatever the user typed.
                if (IsPatternMonthYearValid)
                    txtEndDate.DateTime = txtStartDate.EditValue.To<DateTime>().LastDayOfMonth().LastHour();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        /// <summary>
        /// Any change to a filter date clears IsSearchLastControlClicked, so the last search no
        /// longer counts as matching the current filter.
        /// </summary>
        private void FilterDate_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                IsSearchLastControlClicked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex);
            }
        }

        #endregion Custom Events

        /// <summary>
        /// Opens the document behind the focused measurement apportionment row. Approved rows open
        /// as DocumentAR and the others as DocumentOrdemCliente, both keyed by SalesOrderDocEntry.
        /// Errors go to the application status bar rather than a message box.
        /// </summary>
        private void ShowSalesOrder(object sender, ButtonPressedEventArgs e)
        {
            // The application instance is fetched before the try so the catch block can still
            // write to its status bar.
            Obberel.UI.Application oSBOApplication = Obberel.UI.Application.GetInstance();
            DevExpress.XtraGrid.Views.Grid.GridView view = viewMsrApp as DevExpress.XtraGrid.Views.Grid.GridView;

            try
            {
                // The as-cast yields null when no row is focused or the row is not a
                // MeasurementApportionment; either case raises the localized not-found error.
                MeasurementApportionment measurement = (view.GetFocusedRow()) as MeasurementApportionment;

                if (measurement == null)
                    throw new Exception("Documento não encontrado".i18n());

                // CheckApproval decides the linked object type; the key value sent is the same in
                // both branches.
                if (measurement.CheckApproval())
                {
                    oSBOApplication.PeformLinkedButton(sender, new LinkedButtonEventArgs()
                    {
                        LinkedObjectType = BoLinkedObject.DocumentAR,
                        Values = new List<object>() { measurement.SalesOrderDocEntry }
                    });
                }
                else
                {
                    oSBOApplication.PeformLinkedButton(sender, new LinkedButtonEventArgs()
                    {
                        LinkedObjectType = BoLinkedObject.DocumentOrdemCliente,
                        Values = new List<object>() { measurement.SalesOrderDocEntry }

                    });
                }
            }
            catch (Exception ex)
            {
                // Only the message text is shown; the exception is not passed to ShowMessageError.
                oSBOApplication.SetTextOnStatusBar(ex.Message);
            }
        }

        #region Format Grids
        /// <summary>
        /// Formats every grid view once. The calls are independent of each other; only the line
        /// grid and the sale-report calculation grid need the extensions helper for their lookup
        /// sources.
        /// </summary>
        private void FormatGrids(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            FormatGridContract(db);

            FormatGridLine(db, extensions);

            FormatGridCntLine(db);

            FormatGridExpense(db);

            FormatGridExpression(db);

            FormatGridInstallment(db);

            FormatGridMeasurement(db);

            FormatGridCalcSaleReport(db, extensions);

            FormatGridMsrWaitingAllowSaleReport(db);

            FormatGridExpApp(db);

            FormatGridCalcTypeScript(db);

            FormatGridMsrApp(db);

            FormatGridBilling(db);
        }
        /// <summary>
        /// The contract grid's format is delegated to the shared helper along with
        /// _centerConstHelper.
        /// </summary>
        private void FormatGridContract(DBContractOne db)
        {
            GridViewFormatHelper.FormatContract(viewContract, db, _centerConstHelper);
        }
        /// <summary>
        /// Binds the line grid, limits its columns, then makes ItemCode a read-only linked column.
        /// It adds sum footers for DocTotal and DocTotalToAllow with two decimals and for
        /// GrossUpPercent with four.
        /// </summary>
        private void FormatGridLine(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            // Binding comes before the visibility list and before the column lookups by field name
            // below.
            SetGridViewLine(db, extensions);
            SetGridLineFieldsVisible();

            GridViewFormatHelper.SetReadOnlyColumns(viewLine, new List<string> { BillingCalculation.FieldsName.ItemCode });
            viewLine.Columns[BillingCalculation.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.DocumentNone);

            GridViewFormatHelper.SetSummary(viewLine, BillingCalculation.FieldsName.DocTotal, SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(viewLine, BillingCalculation.FieldsName.DocTotalToAllow, SummaryItemType.Sum, "{0:n2}");
            GridViewFormatHelper.SetSummary(viewLine, BillingCalculation.FieldsName.GrossUpPercent, SummaryItemType.Sum, "{0:n4}");

            // The DiscPercent format is built from _percentDesc, so a value of 4 gives "n4".
            // MonthlyLimit is fixed at six decimals.
            GridViewFormatHelper.FormatNumericColumn(viewLine, $"n{_percentDesc}", BillingCalculation.FieldsName.DiscPercent);
            GridViewFormatHelper.FormatNumericColumn(viewLine, "n6", BillingCalculation.FieldsName.MonthlyLimit);
        }

        /// <summary>
        /// Builds one lookup for each coded column of the line grid and passes all seven to
        /// FormatGrid. Most lookups pair the column's field name with the ID and Description fields
        /// of an enum table, so stored codes display as descriptions.
        /// </summary>
        private void SetGridViewLine(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            var lineSourceFormatGrid = GridViewExtensionAdapter.CreateFormatGridParam<LineSource>(db,
                                    ContractLineAbstract.FieldsName.SourceId,
                                    Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.ID,
                                    Obberel.DI.TableAdapterDomain<LineSourceNum>.FieldsName.Description);

            var billTypeFormatGrid = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.BillingType>(db,
                                    ContractLineAbstract.FieldsName.BillingType,
                                    Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.BillingTypeEnum>.FieldsName.ID,
                                    Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.BillingTypeEnum>.FieldsName.Description);

            var recurrenceTypeFormatGrid = GridViewExtensionAdapter.CreateFormatGridParam<DI.Contracts.Billings.RecurrenceType>(db,
                                    ContractLineAbstract.FieldsName.RecurrenceType,
                                    Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.ID,
                                    Obberel.DI.TableAdapterDomain<DI.Contracts.Billings.RecurrenceTypeEnum>.FieldsName.Description);

            // The calculation-type lookup comes ready-made from the extensions helper instead of
            // an enum table.
            var calculationTypeFormatGrid = extensions.CalculationTypeExprension();

            // The allow-bill-type lookup is assembled by hand: the AllowBillType field name paired
            // with the code-to-text dictionary from _billCalcQuery.GetBillTypeDic().
            var allowBillTypeFormatGrid = new KeyValuePair<string, Dictionary<object, string>>(
                                      BillingCalculation.FieldsName.AllowBillType,
                                      _billCalcQuery.GetBillTypeDic());

            var negotiationTypeFormatGrid = GridViewExtensionAdapter.CreateFormatGridParam<ExpParamNegotiationType>(db,
                                   DI.Contracts.ContractLineNegotiations.ContractLineNegotiation.FieldsName.NegotiationType,
                                   Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.ID,
                                   Obberel.DI.TableAdapterDomain<ExpParamNegotiationTypeEnum>.FieldsName.Description);

            var garanteedMinimumiTypeFormatGrid = GridViewExtension.CreateFormatGridParam<GuaranteedMinimumType>(db,
                                    ContractLineAbstract.FieldsName.GuaranteedMinimumType,
                                    Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.ID,
                                    Obberel.DI.TableAdapterDomain<GuaranteedMinimumTypeEnum>.FieldsName.Description);

            // Every lookup built above is passed here; a column whose lookup is left out of this
            // call shows raw codes.
            viewLine.FormatGrid<BillingCalculation>(db,
                    lineSourceFormatGrid,
                    billTypeFormatGrid,
                    recurrenceTypeFormatGrid,
                    calculationTypeFormatGrid,
                    allowBillTypeFormatGrid,
                    negotiationTypeFormatGrid,
                    garanteedMinimumiTypeFormatGrid);
        }
        /// <summary>
        /// Lists the only line-grid columns left visible; every other BillingCalculation field is
        /// hidden by SetVisbleOnly.
        /// </summary>
        private void SetGridLineFieldsVisible()
        {
            List<string> visbleFields = new List<string>()
            {
                BillingCalculation.FieldsName.DocId,
                BillingCalculation.FieldsName.ItemCode,
                BillingCalculation.FieldsName.ItemName,
                BillingCalculation.FieldsName.DueDate,
                BillingCalculation.FieldsName.NegotiationType,
                BillingCalculation.FieldsName.BaseValue,
                BillingCalculation.FieldsName.NegotiatedValue,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DocTotalAfterDiscount,
                BillingCalculation.FieldsName.GrossUpPercent,
                BillingCalculation.FieldsName.GrossUpValue,
                BillingCalculation.FieldsName.DocTotalToAllow,
                BillingCalculation.FieldsName.CalculationTypeId,
                BillingCalculation.FieldsName.BillingType,
                BillingCalculation.FieldsName.RecurrenceType,
                BillingCalculation.FieldsName.SourceId,
                BillingCalculation.FieldsName.ReferenceDateInitial,
                BillingCalculation.FieldsName.ReferenceDateFinal,
                BillingCalculation.FieldsName.Guaranteed
            };

            viewLine.SetVisbleOnly(visbleFields);
        }
        /// <summary>
        /// The contract-line grid uses the same BillingCalculation type as the line grid, but shows
        /// only quantity, unit price, total and due date, with no lookups.
        /// </summary>
        private void FormatGridCntLine(DBContractOne db)
        {
            viewCntLine.FormatGrid<BillingCalculation>(db);
            var visbleFields = new List<string>() {
                BillingCalculation.FieldsName.Quantity,
                BillingCalculation.FieldsName.PriceUnit,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DueDate
            };
            viewCntLine.SetVisbleOnly(visbleFields);
        }

        /// <summary>
        /// Expenses show quantity, unit price, total and period. The DocTotal footer sum and the
        /// column itself both use six decimals, so row values and their sum have matching
        /// precision.
        /// </summary>
        private void FormatGridExpense(DBContractOne db)
        {
            viewExpense.FormatGrid<BillingCalculationExpense>(db);
            var visbleFields = new List<string>() {
                BillingCalculationExpense.FieldsName.Quantity,
                BillingCalculationExpense.FieldsName.PriceUnit,
                BillingCalculationExpense.FieldsName.DocTotal,
                BillingCalculationExpense.FieldsName.Period
            };

            viewExpense.SetVisbleOnly(visbleFields);
            GridViewFormatHelper.SetSummary(viewExpense, BillingCalculationExpense.FieldsName.DocTotal, SummaryItemType.Sum, "{0:n6}");
            GridViewFormatHelper.FormatNumericColumn(viewExpense, "n6", BillingCalculationExpense.FieldsName.DocTotal);
        }

        /// <summary>
        /// Expression rows show the field description, its value to six decimals, and the line
        /// source, which is translated through the expression line-source enum lookup.
        /// </summary>
        private void FormatGridExpression(DBContractOne db)
        {
            var expLineFormatGrid = GridViewExtension.CreateFormatGridParam<DocumentExpressionLineSource>(db,
                                    BillingCalculationExpression.FieldsName.ExpLineSourceId,
                                    Obberel.DI.TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.ID,
                                    Obberel.DI.TableAdapterDomain<DocumentExpressionLineSourceEnum>.FieldsName.Description);

            viewExpression.FormatGrid<BillingCalculationExpression>(db, expLineFormatGrid);
            var visbleFields = new List<string> {
                BillingCalculationExpression.FieldsName.DocFieldDescription,
                BillingCalculationExpression.FieldsName.DocValue,
                BillingCalculationExpression.FieldsName.ExpLineSourceId
            };
            viewExpression.SetVisbleOnly(visbleFields);
            GridViewFormatHelper.FormatNumericColumn(viewExpression, "n6", BillingCalculationExpression.FieldsName.DocValue);
        }

        /// <summary>
        /// Installments show sequence, values, due and billing dates. GuaranteedMinimumTotal
        /// becomes a linked button handled by lnkGuaranteedMinimumTotal_OnClick and is made
        /// read-only, so it is opened through the link rather than edited in the cell.
        /// </summary>
        private void FormatGridInstallment(DBContractOne db)
        {
            viewInstallment.FormatGrid<BillingCalculation>(db);

            var visbleFields = new List<string>()
            {
                BillingCalculation.FieldsName.Sequence,
                BillingCalculation.FieldsName.BaseValue,
                BillingCalculation.FieldsName.GuaranteedMinimumTotal,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DueDate,
                BillingCalculation.FieldsName.DateBilling
            };

            var readOnlyFields = new List<string>()
            {
                BillingCalculation.FieldsName.GuaranteedMinimumTotal
            };

            viewInstallment.SetVisbleOnly(visbleFields);
            viewInstallment.Columns[BillingCalculation.FieldsName.GuaranteedMinimumTotal].SetLinkedButton(lnkGuaranteedMinimumTotal_OnClick, false);
            GridViewFormatHelper.SetReadOnlyColumns(viewInstallment, readOnlyFields);
        }

        /// <summary>
        /// Measurement rows are display-only. DocId gets the localized caption and a link handled
        /// by lnkMeasurement_OnClick.
        /// </summary>
        private void FormatGridMeasurement(DBContractOne db)
        {
            viewMeasurement.FormatGrid<BillingCalculation>(db);

            var visbleFields = new List<string> {
                BillingCalculation.FieldsName.DocId,
                BillingCalculation.FieldsName.TaxTotal,
                BillingCalculation.FieldsName.DiscTotal,
                BillingCalculation.FieldsName.DocTotal,
                BillingCalculation.FieldsName.DueDate
            };

            viewMeasurement.Columns[BillingCalculation.FieldsName.DocId].Caption = "Medição".i18n();
            viewMeasurement.Columns[BillingCalculation.FieldsName.DocId].SetLinkedButton(lnkMeasurement_OnClick, false);

            // The visibility list is applied after the DocId caption and link are set on that
            // column.
            viewMeasurement.SetVisbleOnly(visbleFields);

            //ATÉ AGORA informações de medição ainda não é editável
            viewMeasurement.SetAllEditable(false);

            // DocId is also listed as read-only, on top of SetAllEditable(false) above.
            GridViewFormatHelper.SetReadOnlyColumns(viewMeasurement, new List<string>() { BillingCalculation.FieldsName.DocId });
        }

        /// <summary>
        /// Sets up the sale-report calculation grid with two lookups from the extensions helper:
        /// the report value source and the report range type.
        /// </summary>
        private void FormatGridCalcSaleReport(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            var oReportFormatGrid = extensions.GetSaleRepValueSource();
            var oReportType = extensions.GetSaleRepRangeType();

            viewCalcSaleReport.FormatGrid<BillingCalculation>(db, oReportFormatGrid, oReportType);

            var visbleFields = new List<string> {
                BillingCalculation.FieldsName.SaleReportTotal,
                BillingCalculation.FieldsName.Quantity,
                BillingCalculation.FieldsName.GuaranteedTotal,
                 BillingCalculation.FieldsName.DocTotal
            };

            var linkedFields = new List<string> {
                BillingCalculation.FieldsName.SaleReportTotal,
                BillingCalculation.FieldsName.GuaranteedTotal,
                BillingCalculation.FieldsName.DocTotal
            };

            // Each linked column has its own click handler; DocTotal opens the report range
            // handler.
            viewCalcSaleReport.Columns[BillingCalculation.FieldsName.SaleReportTotal].SetLinkedButton(lnkSaleReportTotal_OnClick, false);
            viewCalcSaleReport.Columns[BillingCalculation.FieldsName.GuaranteedTotal].SetLinkedButton(lnkGuaranteedTotal_OnClick, false);
            viewCalcSaleReport.Columns[BillingCalculation.FieldsName.DocTotal].SetLinkedButton(lnkReportRange_OnClick, false);

            // The same three linked columns are made read-only below. Quantity is the only visible
            // column left out of that read-only list.
            viewCalcSaleReport.SetVisbleOnly(visbleFields);
            GridViewFormatHelper.SetReadOnlyColumns(viewCalcSaleReport, linkedFields);
        }
        #endregion

    }
}
