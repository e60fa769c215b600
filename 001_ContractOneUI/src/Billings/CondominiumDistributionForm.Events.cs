/*
 * Wires the condominium distribution form's controls to their handlers and formats its grids.
 * SignEvents subscribes grid, bar button, nav bar, check box and date editor events; each handler
 * wraps its call in try/catch and reports any failure through ShowMessageError. Handlers that
 * touch the cursor set it back to Default on both the success and the error path. Each bar button
 * and the nav bar link for the same action (allow, partial allow, bill, cancel order, cancel
 * billing) runs an identical body: run the action and close the wait form, or, on failure, refresh
 * the affected grid before showing the error. The Format region applies column layout to each grid
 * from a DBContractOne and, for two grids, a GridViewExtensionsHelper.
 */
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;

using ContractOne.Common;
using ContractOne.Common.Extentions;

using ContractOne.UI.Helpers;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.CondominiumDistributions;

using System;
using System.Text.Json;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils.Menu;
using DevExpress.XtraRichEdit.Import.Rtf.Style;
using DevExpress.XtraGrid;
using DevExpress.DataAccess;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Obberel.UI.Form
    {
        #region Variables


        #endregion

        #region Events & Controls

        /// <summary>
        /// Change event mapping
        /// </summary>
        private void SignEvents()
        {
            // Each += below adds a new subscription, so every further call of SignEvents makes
            // every handler run one more time per event.
            SetEventsFromService(_distServ);

            _lnkButtonHelper.SetContract(lnkContract, txtContractId);

            tabControlBillingCalc.SelectedPageChanged += TabControlBillingCalc_SelectedPageChanged;
            // The nav bar and tab control stay in step through these two events: a group change
            // selects the tab at the same position, and a tab change reconfigures the controls for
            // that page.
            navBarControlBillCalc.ActiveGroupChanged += NavBarControlBillCalc_ActiveGroupChanged;
            viewContract.FocusedRowChanged += ViewContract_FocusedRowChanged;
            viewLine.FocusedRowChanged += ViewLine_FocusedRowChanged;
            viewMsrPartialAllow.FocusedRowChanged += ViewMsrPartialAllow_FocusedRowChanged;
            // One handler serves the selection changes of five views; it works on whichever
            // GridView raised the event, taken from sender.
            viewLine.SelectionChanged += View_SelectionChanged;
            viewContract.SelectionChanged += View_SelectionChanged;
            viewMsrOrder.SelectionChanged += View_SelectionChanged;
            viewMsrInvoice.SelectionChanged += View_SelectionChanged;
            viewMsrPartialAllow.SelectionChanged += View_SelectionChanged;
            // Blocks in-cell editing of partial distribution rows whose classification provision
            // type is centralized.
            viewDistPartial.ShowingEditor += ViewDistPartial_ShowingEditor; 
            
            // The five bar buttons call the same form actions as the five nav bar links below, so
            // a change to one action's handling must be made in both handlers.
            barButtonItemAllowBill.ItemClick += BarButtonAllowBill_ItemClick;
            barButtonItemAllowPartial.ItemClick += BarButtonItemAllowPartial_ItemClick;
            barButtonItemBill.ItemClick += BarButtonItemBill_ItemClick;
            barButtonItemCancelMsrApp.ItemClick += BarButtonItemCancelMeasurementOrder_ItemClick;
            barButtonItemCancelBill.ItemClick += BarButtonItemCancelBill_ItemClick;

            navBarItemAllowBill.LinkClicked += NavBarItemAllowBill_LinkClicked;
            navBarItemMsrPartialAllow.LinkClicked += NavBarItemMsrPartialAllow_LinkClicked;
            navBarItemBill.LinkClicked += NavBarItemBill_LinkClicked;
            navBarItemCancelMsrApp.LinkClicked += NavBarItemCancelMeasurementOrder_LinkClicked;
            navBarItemCancelBilling.LinkClicked += NavBarItemCancelBilling_LinkClicked;

            // Four search links, one per nav bar group, share a handler that calls FillGrid
            // without knowing which link was clicked.
            navBarItemBillCalcSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemMsrAppSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemBillingSearch.LinkClicked += NavBarItemSearch_LinkClicked;
            navBarItemSearchMsrPartialAllow.LinkClicked += NavBarItemSearch_LinkClicked;

            navBarItemBillCalcFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemMsrAppFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemBillingFilter.LinkClicked += NavBarItemFilter_LinkClicked;
            navBarItemFilterMsrPartialAllow.LinkClicked += NavBarItemFilter_LinkClicked;
            
            // The three clean-filter handlers each just call CleanContractParams, so the
            // partial-allow link reusing the billing handler behaves the same as a handler of its
            // own would.
            navBarItemBillCalcCleanFilter.LinkClicked += NavBarItemBillCalcCleanFilter_LinkClicked;
            navBarItemMsrAppCleanFilter.LinkClicked += NavBarItemMsrAppCleanFilter_LinkClicked;
            navBarItemBillingCleanFilter.LinkClicked += NavBarItemBillingCleanFilter_LinkClicked;
            navBarItemCleanFilterMsrPartialAllow.LinkClicked += NavBarItemBillingCleanFilter_LinkClicked;

            navBarItemAllowInfo.LinkClicked += NavBarItemAllowInfo_LinkClicked;
            navBarItemOrientation.LinkClicked += NavBarItemOrientation_LinkClicked;
            navBarItemAttention.LinkClicked += NavBarItemAttention_LinkClicked;
            navBarItemAttentionPartial.LinkClicked += NavBarItemAttentionPartial_LinkClicked;
            navBarItemCheckItems.LinkClicked += NavBarItemCheckItems_LinkClicked;

            // Only records the last mouse-up arguments on the nav bar for later use by other form
            // code.
            navBarControlBillCalc.MouseUp += NavBarControlBillCalc_MouseUp;

            chkUseDatesFromBillCalc.CheckedChanged += ChkUseDatesFromBillCalc_CheckedChanged;

            // Leaving the start date can fill the end date with the end of that month.
            txtStartDate.LostFocus += TxtStartDate_LostFocus;

            // Changing either filter date clears IsSearchLastControlClicked, as a tab change does.
            txtStartDate.DateTimeChanged += FilterDate_DateTimeChanged;
            txtEndDate.DateTimeChanged += FilterDate_DateTimeChanged;
        }

        private void dropDownButtonBill_Click(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarControlBillCalc_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            try
            {
                // The group's position maps straight to a tab page index; the third group (index
                // 2) selects the third tab page, so groups and pages must be kept in the same
                // order.
                tabControlBillingCalc.SelectedTabPageIndex = navBarControlBillCalc.Groups.IndexOf(e.Group);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void View_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Events from senders that are not a GridView are ignored.
                var grid = sender as GridView;
                if (grid == null)
                    return;

                // Updates the billing-calculation selection from this grid before refreshing the
                // selection total text for the same grid.
                SetBillingCalculationSel(grid);
                FillTxtSelectionTotal(grid);

                // No wait cursor is set in this handler; the reset just leaves the default cursor
                // after the two calls.
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void ViewContract_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // Moving to another contract row rebuilds the grid structure, which can be slow,
                // hence the wait cursor.
                FillGridStructure();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void ViewLine_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                // Reloads the summary grids for the newly focused line; as in the selection
                // handler, only the reset to Default is done here.
                FillGridsSummary();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void ViewMsrPartialAllow_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // Reloads the partial distribution grid for the newly focused partial-allow
                // measurement.
                FillGridDistributionPartial();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void ViewDistPartial_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // With no selected distribution the handler returns with e.Cancel untouched, so
                // the editor opens as usual.
                var dist = viewDistPartial.GetSelected<CondominiumDistribution>();
                if (dist == null)
                    return;

                // A centralized classification provision type cancels the editor; any other type
                // lets it open.
                e.Cancel = dist.IsClassificationProvisionTypeCentralized();
            }
            catch (Exception ex)
            {
                // On an error the editor is refused rather than opened on a row whose type could
                // not be checked.
                e.Cancel = true;
                ShowMessageError(ex, false);
            }
        }

        private void lnkSaleReportTotal_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // Each link button handler below shows a wait cursor around one display call and
                // restores it whether or not the call throws.
                ShowProductSaleReports();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void lnkGuaranteedTotal_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowGuaranteeds();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void lnkGuaranteedMinimumTotal_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowGuaranteedsMinimum();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void lnkReportRange_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowSaleRepRanges();

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void lnkMeasurement_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                ShowMeasurement();
                
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void lnkCondominiumMeasurement_OnClick(object sender, ButtonPressedEventArgs e)
        {
            try
            {
                CursorHelper.SetCursor(this, Cursors.WaitCursor);

                // The condominium measurement id is taken from whichever tab page is currently
                // selected.
                var condMsrId = GetSelectedCondMsrIdByTabControlBillingCalc();
                ShowCondominiumMeasurement(condMsrId);

                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void TabControlBillingCalc_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            try
            {
                SetControlsByTabPage();
                // Switching pages clears the flag that records the last search click, so a search
                // is needed again for the new page.
                IsSearchLastControlClicked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonAllowBill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // CloseWaitForm runs after the action on success and again in the catch, so the
                // wait form is closed on both paths.
                AllowBill();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                // After a failed allow, the duration text is set with the allow message before the
                // grid is reloaded.
                SetTextDurationOfProcess(MessageDurationToAllow);
                // The contract grid refresh has its own try with an empty catch, so a refresh
                // failure neither replaces the original exception nor stops CloseWaitForm and the
                // error message from running.
                try
                {
                    FillGridContract();
                }
                catch (Exception)
                {
                }
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonItemAllowPartial_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                AllowBillPartial();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetTextDurationOfProcess(MessageDurationToAllow);
                // Reloads the partial-allow grid so it shows the state left by the failed action.
                FillGridMsrPartialAllow();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonItemBill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                Bill();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                // Billing failures use the billing duration message and reload the measurement
                // order grid.
                SetTextDurationOfProcess(MessageDurationToBill);
                FillGridMsrOrder();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonItemCancelMeasurementOrder_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                CancelMeasurementOrder();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                // Cancel failures set no duration text; they only reload the measurement order
                // grid.
                FillGridMsrOrder();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void BarButtonItemCancelBill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                CancelProvision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                // A failed provision cancel reloads the invoice grid, the grid this action works
                // on.
                FillGridMsrInvoice();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemAllowBill_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same body as the allow-bill bar button handler, including the guarded contract
                // grid refresh.
                AllowBill();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetTextDurationOfProcess(MessageDurationToAllow);
                try
                {
                    FillGridContract();
                }
                catch (Exception)
                {
                }
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemMsrPartialAllow_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same body as the partial-allow bar button handler.
                AllowBillPartial();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetTextDurationOfProcess(MessageDurationToAllow);
                FillGridMsrPartialAllow();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemBill_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same body as the bill bar button handler.
                Bill();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                SetTextDurationOfProcess(MessageDurationToBill);
                FillGridMsrOrder();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemCancelMeasurementOrder_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same body as the cancel measurement order bar button handler.
                CancelMeasurementOrder();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                FillGridMsrOrder();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemCancelBilling_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Same body as the cancel billing bar button handler.
                CancelProvision();
                CloseWaitForm();
            }
            catch (Exception ex)
            {
                FillGridMsrInvoice();
                CloseWaitForm();
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemSearch_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // FillGrid is called without a wait cursor here, yet the cursor is reset
                // afterwards on both paths.
                FillGrid();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                SetSplitContainerFilterAllowCollap();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemBillCalcCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemMsrAppCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemBillingCleanFilter_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CleanContractParams();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemAllowInfo_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ShowAllowInfo();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemOrientation_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                ChangeSplitContainerOrientation();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemAttention_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // Passes the calculation and distribution queries and the distribution calculation
                // service held by the form; the partial variant below needs only the distribution
                // query.
                CreateNotificationExceptionIfNecessary(_billCalcQuery, _distQuery, _distCalcServ, true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemAttentionPartial_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                CreateNotificationExceptionPartialIfNecessary(_distQuery, true);
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarControlBillCalc_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // Only stores the arguments; nothing else happens on mouse up.
                CurrentMouseEventArgs = e;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void ChkUseDatesFromBillCalc_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Toggling the check box re-evaluates which marketing document date controls are
                // enabled.
                EnableDatesForMarketingDoc();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void NavBarItemCheckItems_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            try
            {
                // The three handlers that follow take (object, EventArgs) so they can serve as
                // event handlers; SignEvents does not subscribe them.
                CreateContextMenuToSelectLines();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void CheckAllLinesFromContractsSelecteds(object sender, EventArgs e)
        {
            try
            {
                // This parameterless call resolves to the overload of the same name, not back to
                // this handler.
                CheckAllLinesFromContractsSelecteds();
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void CheckLinesFromContractsSelecteds(object sender, EventArgs e)
        {
            try
            {
                // None (any non-report type) and Report calculation types share one routine. Only the enum decides
                // which lines get checked.
                CheckLinesFromContractsSelecteds(CalculationTypeEnum.None);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void CheckLinesFromContractsSelectedsAndTypeReport(object sender, EventArgs e)
        {
            try
            {
                // Same routine as the handler above, but with the Report type, so only report-type
                // lines are checked.
                CheckLinesFromContractsSelecteds(CalculationTypeEnum.Report);
                CursorHelper.SetCursor(this, Cursors.Default);
            }
            catch (Exception ex)
            {
                CursorHelper.SetCursor(this, Cursors.Default);
                ShowMessageError(ex, false);
            }
        }

        private void TxtStartDate_LostFocus(object sender, EventArgs e)
        {
            try
            {
                // A DateTime.MinValue start date is treated as empty, and the end date is left
                // untouched.
                if (DateTime.MinValue.Equals(txtStartDate.DateTime))
                    return;

                // Only when the month/year pattern is valid, the end date is set to the last day
                // of the start date's month at the time LastHour gives; a start in a 30-day month
                // gives an end on day 30.
                if (IsPatternMonthYearValid)
                    txtEndDate.DateTime = txtStartDate.EditValue.To<DateTime>().LastDayOfMonth().LastHour();
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }

        private void FilterDate_DateTimeChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the filter dates clears the flag so a stale search result is not
                // treated as current.
                IsSearchLastControlClicked = false;
            }
            catch (Exception ex)
            {
                ShowMessageError(ex, false);
            }
        }
        
        #endregion

        #region Format

        /// <summary>
        /// Formats every grid of the form from the same DBContractOne; only the line and sale
        /// report calculation grids also take the extensions helper.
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
            FormatGridExpApp(db);
            FormatGridDist(db);
            FormatGridMeasurementPartial(db);
            FormatGridDistPartial(db);
            FormatGridMsrOrder(db);
            FormatGridMsrInvoice(db);
        }

        private void FormatGridContract(DBContractOne db)
        {
            // Contract grid formatting is done entirely by the shared format helper.
            GridViewFormatHelper.FormatContract(viewContract, db, _centerConstHelper, true);
        }

        private void FormatGridLine(DBContractOne db, GridViewExtensionsHelper extensions)
        {
            // The columns must exist before the steps below, because the name lookups on
            // viewLine.Columns need ItemCode and CondominiumMeasurementLineSource to be present.
            SetGridViewLine(db, extensions);
            SetGridLineFieldsVisible();

            // ItemCode is made read-only and gets a linked button that opens the items object, so
            // the code is followed rather than typed.
            GridViewFormatHelper.SetReadOnlyColumns(viewLine, new List<string> { BillingCalculation.FieldsName.ItemCode }, true);
            viewLine.Columns[BillingCalculation.FieldsName.ItemCode].SetLinkedButton(BoLinkedObject.lf_Items);
            // DocTotal gets a sum footer with two decimals.
            GridViewFormatHelper.SetSummary(viewLine, BillingCalculation.FieldsName.DocTotal, SummaryItemType.Sum, "{0:n2}");
            // The discount column's precision comes from _percentDesc; a value of 4 gives the
            // format n4.
            GridViewFormatHelper.FormatNumericColumn(viewLine, $"n{_percentDesc}", BillingCalculation.FieldsName.DiscPercent);
            // GrossUpPercent is summed in the footer with four decimals.
            GridViewFormatHelper.SetSummary(viewLine, BillingCalculation.FieldsName.GrossUpPercent, SummaryItemType.Sum, "{0:n4}");
            // Groups the line grid by its condominium measurement line source, so lines appear
            // under the source they came from.
            viewLine.Columns[BillingCalculation.FieldsName.CondominiumMeasurementLineSource].Group();
        }

        #endregion
    }
}
