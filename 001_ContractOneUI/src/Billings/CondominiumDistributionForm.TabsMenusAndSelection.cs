/*
 * Tracks which billing calculations are marked for processing on a condominium distribution form,
 * and fits the buttons, date options, context menus and totals to the billing tab that is open.
 * The Sel flag on each item of _billCalculations is the shared state: menu commands and grid
 * clicks set it, and the totals and "selected" lists read it back. Grid selection in viewLine
 * mirrors those flags. NotChangeSelect is raised while code selects rows itself, so those changes
 * are not written back into Sel. SetControlsByTabPage runs every page setup, but each one returns
 * at once unless its tab is selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.NavBarItems;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.DataSetFactories;
using Obberel.UI.Helpers.Extentions;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.UI.Helpers;
using ContractOne.UI.FormHelpers;
using ContractOne.Common.Enums;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.UI.Extensions;
using ContractOne.UI.Properties;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Obberel.UI.Form
    {
        #region GetSelected...
        /// <summary>
        /// Adds up DocTotalToAllow over the marked calculations of every contract row selected in
        /// viewContract. For example, with contracts 5 and 7 selected, marked amounts 100 and 50 on
        /// contract 5, 30 on contract 7, and an unmarked 20 on contract 5, the result is 180. With
        /// no contract selected it returns 0.
        /// </summary>
        private decimal GetContractsSelectedTotal()
        {
            decimal docTotal = 0;
            var contracts = GetSelectedsHelper.GetSelectedList<DataRowView>(viewContract);
            foreach (var contract in contracts)
            {
                var row = contract.Row;
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                // Only items with Sel set count, so a contract whose calculations are all unmarked
                // adds nothing.
                var docTotalToContract = _billCalculations.Where(c => contractId.Equals(c.ContractId) && c.Sel).Sum(c => c.DocTotalToAllow);
                docTotal += docTotalToContract;
            }

            return docTotal;
        }

        /// <summary>
        /// Acts only on viewLine, and does nothing while NotChangeSelect is set. It copies the
        /// focused row's grid selection state into that calculation's Sel flag, then lets
        /// SelecteOrUnselectAll handle a select-all or clear-all.
        /// </summary>
        private void SetBillingCalculationSel(GridView view)
        {
            if (view.Equals(viewLine))
            {
                if (!NotChangeSelect)
                {
                    var sel = view.IsRowSelected(view.FocusedRowHandle);
                    var billCalc = view.GetSelected<BillingCalculation>();
                    billCalc.Sel = sel;

                    SelecteOrUnselectAll(view, billCalc.ContractId);
                }
            }
        }

        /// <summary>
        /// Runs only when the grid shows every row selected or none selected, and then sets Sel on
        /// every calculation of the contract in _billCalculations. For example, with 3 rows and 3
        /// selected, all are marked; with 0 selected, all are cleared; with 2 of 3 selected,
        /// nothing changes here. In that last case, only the focused-row update made by the caller
        /// applies.
        /// </summary>
        private void SelecteOrUnselectAll(GridView view, int contractId)
        {
            if (view.RowCount.Equals(view.SelectedRowsCount) || 0.Equals(view.SelectedRowsCount))
            {
                var selectAll = view.RowCount.Equals(view.SelectedRowsCount);
                var billCalculations = _billCalculations.Where(c => contractId.Equals(c.ContractId)).ToList();
                billCalculations.ForEach(c => c.Sel = selectAll);
            }
        }
        #endregion

        /// <summary>
        /// The list is cleared first because this runs on every tab change, and adding again would
        /// duplicate the options. On the allow and partial pages only the due date is offered. On
        /// the other pages the add date comes first, so it becomes the default at index 0.
        /// </summary>
        private void FillCboDateType()
        {
            cboDate.ValidValues.Clear();

            if (IsTabPageAllowDoc() || IsTabPagePartialAllowed())
            {
                cboDate.ValidValues.Add(DateType.DueDate, "Vencimento (Parc./Medição)".i18n());
            }
            else
            {
                cboDate.ValidValues.Add(DateType.AddDate, "Data de Adição".i18n());
                cboDate.ValidValues.Add(DateType.DueDate, "Vencimento".i18n());
            }

            cboDate.SelectedIndex = 0;
        }

        /// <summary>
        /// Leaves only the given page visible in tabControlSummary. A page that is not in that
        /// control leaves every page hidden.
        /// </summary>
        private void SetVisibleTabPage(XtraTabPage tabPage)
        {
            foreach (XtraTabPage xTab in tabControlSummary.TabPages)
                xTab.PageVisible = xTab.Equals(tabPage);
        }

        /// <summary>
        /// Maps the open billing tab to its grid. When no known tab matches, it falls back to
        /// viewLine, the same grid as the allow-documents page.
        /// </summary>
        private GridView GetSelectedViewByTabControlBillingCalc()
        {
            if (IsTabPageAllowDoc())
                return viewLine;
            else if(IsTabPagePartialAllowed())
                return viewDistPartial;
            else if (IsTabPageMsrOrder())
                return viewMsrOrder;
            else if (IsTabPageMsrInvoice())
                return viewMsrInvoice;
            else
                return viewLine;
        }

        /// <summary>
        /// Reads the focused value of the grid for the open tab and converts it to int. When the
        /// grid has no focused value, it throws with a localized message.
        /// </summary>
        private int GetSelectedContractIdByTabControlBillingCalc()
        {
            var view = GetSelectedViewByTabControlBillingCalc();
            var value = view.GetFocusedValue();
            if (value == null)
                throw new Exception("Contrato não encontrado".i18n());

            return value.To<int>();
        }

        /// <summary>
        /// Reads the same focused value as GetSelectedContractIdByTabControlBillingCalc and differs
        /// only in the error text.
        /// </summary>
        private int GetSelectedCondMsrIdByTabControlBillingCalc()
        {
            var view = GetSelectedViewByTabControlBillingCalc();
            var value = view.GetFocusedValue();
            if (value == null)
                throw new Exception("Registro não encontrado".i18n());

            return value.To<int>();
        }

        #region SetControlsByTabPage
        /// <summary>
        /// The order of the four page setups does not matter, because each one is guarded by its
        /// own tab test. The date-filter formatting runs last, after whichever setup refilled
        /// cboDate.
        /// </summary>
        private void SetControlsByTabPage()
        {
            SetPageControlsAllowDoc();
            SetPageControlsAllowPartialDoc();
            SetPageControlsMsrOrder();
            SetPageControlsMsrInvoice();
            FormatDateFiltersByPatternMonthYear();
        }

        private void SetPageControlsAllowDoc()
        {
            if (!IsTabPageAllowDoc())
                return;

            lbDocSelectedTotal.Text = "Total à Liberar".i18n();

            // The cast in the foreach means every item in barManagerBillOpt.Items must be a
            // BarButtonItem, or the loop throws InvalidCastException. Here only the allow-bill
            // button stays visible.
            foreach (BarButtonItem barBtn in barManagerBillOpt.Items)
            {
                barBtn.Visibility = barBtn.Equals(barButtonItemAllowBill) 
                    ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
            // The total on this page is computed from the contract grid; the other pages use their
            // own measurement grid.
            FillTxtTotal(viewContract);
        }

        private void SetPageControlsAllowPartialDoc()
        {
            if (!IsTabPagePartialAllowed())
                return;

            lbDocSelectedTotal.Text = "Total à Liberar".i18n();

            foreach (BarButtonItem barBtn in barManagerBillOpt.Items)
            {
                // Only the partial-allow button stays visible on this page.
                barBtn.Visibility = barBtn.Equals(barButtonItemAllowPartial)
                    ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
            FillTxtTotal(viewMsrPartialAllow);
        }

        private void SetPageControlsMsrOrder()
        {
            if (!IsTabPageMsrOrder())
                return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();

            foreach (BarButtonItem barBtn in barManagerBillOpt.Items)
            {
                // This is the only page that shows two buttons: bill and cancel measurement
                // approval.
                barBtn.Visibility = barBtn.Equals(barButtonItemBill) || barBtn.Equals(barButtonItemCancelMsrApp)
                    ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
            FillTxtTotal(viewMsrOrder);
        }

        private void SetPageControlsMsrInvoice()
        {
            if (!IsTabPageMsrInvoice())
                return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();

            foreach (BarButtonItem barBtn in barManagerBillOpt.Items)
            {
                // Only the cancel-bill button stays visible on the invoice page.
                barBtn.Visibility = barBtn.Equals(barButtonItemCancelBill)
                    ? BarItemVisibility.Always : BarItemVisibility.Never;
            }

            FillCboDateType();
            FillTxtTotal(viewMsrInvoice);
        }
        #endregion

        #region Create ContextMenus
        private void CreateContextMenus()
        {
            CreateContextMenuContract();
            CreateContextMenusByNavBarGroup();
        }

        /// <summary>
        /// Builds the contract grid's context menu from the links of navBarGroupBillCalc, keeping
        /// their order. Separators become menu separators, and the check-items link becomes a
        /// submenu of the three selection choices. Every other link becomes an entry that calls
        /// PerformClick on that link. The foreach variable is captured fresh on each pass, so each
        /// lambda clicks its own link.
        /// </summary>
        private void CreateContextMenuContract()
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            foreach (NavBarItemLink item in navBarGroupBillCalc.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                    menu.Items.Add("-");
                else
                {
                    if (item.Item.Equals(navBarItemCheckItems))
                        menu.Items.Add(CreateItemsToSelect(item.Caption, item.GetImage()));
                    else
                        menu.Items.Add(item.Caption, item.GetImage(), (sender, e) => { item.PerformClick(); });
                }
            }

            gridContract.ContextMenuStrip = menu;

            viewContract.CreateMenuExportLocalized();
        }

        private void CreateContextMenusByNavBarGroup()
        {
            // Each of the three measurement grids gets a menu built from its own nav bar group,
            // and each call uses a new helper instance.
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridMsrPartialAllow, viewMsrPartialAllow, navBarGroupPartialAllow);
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridMsrOrder, viewMsrOrder, navBarGroupMsrApp);
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridMsrInvoice, viewMsrInvoice, navBarGroupBilling);
        }
        #endregion

        #region Create ContextMenu to Select Lines
        /// <summary>
        /// Hit-tests the nav bar at the stored mouse position and opens a menu only when the
        /// pointer is over a link. The menu appears at the top-right corner of that link, converted
        /// to screen coordinates.
        /// </summary>
        private void CreateContextMenuToSelectLines()
        {
            NavBarControl navBarControl = navBarControlBillCalc;

            NavBarHitInfo hitInfo = navBarControl.CalcHitInfo(CurrentMouseEventArgs.Location);
            if (hitInfo.InLink)
            {
                NavLinkInfoArgs li = navBarControl.GetViewInfo().GetLinkInfo(hitInfo.Link);
                Point point = new Point(li.Bounds.Right, li.Bounds.Y);
                point = navBarControl.PointToScreen(point);

                ContextMenuStrip menu = new ContextMenuStrip();
                // Disposal is queued with BeginInvoke so the menu is freed after its Closed event
                // has finished, not while the event is still running.
                menu.Closed += (sender, e) => BeginInvoke(new Action(menu.Dispose));

                menu.Items.Add(CreateItemsToSelectAll());
                menu.Items.Add(CreateItemsToSelectItems());
                menu.Items.Add(CreateItemsToSelectSaleReports());
                menu.Show(point.X, point.Y);
            }
        }

        /// <summary>
        /// Wraps the same three selection choices as a submenu for the contract grid's context
        /// menu.
        /// </summary>
        private ToolStripMenuItem CreateItemsToSelect(string caption, Image image)
        {
            ToolStripMenuItem parentItem = new ToolStripMenuItem(caption, image);
            parentItem.DropDownItems.Add(CreateItemsToSelectAll());
            parentItem.DropDownItems.Add(CreateItemsToSelectItems());
            parentItem.DropDownItems.Add(CreateItemsToSelectSaleReports());
            return parentItem;
        }

        /// <summary>
        /// A new item is built on each call because a ToolStripItem can belong to only one menu at
        /// a time, and these choices appear both in the pop-up menu and in the contract submenu.
        /// </summary>
        private ToolStripMenuItem CreateItemsToSelectAll()
        {
            return new ToolStripMenuItem("Todos".i18n(), Resources.SelectAll_16x16, CheckAllLinesFromContractsSelecteds);
        }

        private ToolStripMenuItem CreateItemsToSelectItems()
        {
            return new ToolStripMenuItem("Itens para faturamento".i18n(), Resources.SelectAll2_16x16, CheckLinesFromContractsSelecteds);
        }

        private ToolStripMenuItem CreateItemsToSelectSaleReports()
        {
            return new ToolStripMenuItem("Itens para faturamento (Inf. de Venda)".i18n(), 
                Resources.SelectPivotTable_16x16, CheckLinesFromContractsSelectedsAndTypeReport);
        }
        #endregion

        private void EnableDatesForMarketingDoc()
        {
            // The document date and tax date pickers can be edited only while the checkbox is
            // checked.
            dtCalculationDocDate.Enabled = dtCalculationTaxDate.Enabled = chkUseDatesFromBillCalc.Checked;
        }

        private void SetSplitContainerFilterAllowCollap()
        {
            spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
        }

        /// <summary>
        /// Each predicate compares a fixed page with the page selected in tabControlBillingCalc, so
        /// at most one of them is true at a time.
        /// </summary>
        private bool IsTabPageAllowDoc() => tabPgeAllowDocs.Equals(tabControlBillingCalc.SelectedTabPage);
        private bool IsTabPagePartialAllowed() => tabPagePartialAllowed.Equals(tabControlBillingCalc.SelectedTabPage);
        private bool IsTabPageMsrOrder() => tabPageMsrOrder.Equals(tabControlBillingCalc.SelectedTabPage);
        private bool IsTabPageMsrInvoice() => tabPageMsrInvoice.Equals(tabControlBillingCalc.SelectedTabPage);

        /// <summary>
        /// Returns false after posting the error message on the status bar. Otherwise it asks the
        /// user with userConfirmMsg and returns the answer, so the caller goes on only when the
        /// user confirms.
        /// </summary>
        private bool ExecuteProcess(string userConfirmMsg, string exMessage, GridView view)
        {
            decimal rows = 0;
            if (rows.Equals(view.GetSelectedRows().Count()))
            {
                SetTextOnStatusBar(exMessage, BoMessageTime.WaitSeconds, BoStatusBarMessageType.smt_Error);
                return false;
            }
            else
                return FormHelper.UserConfirm(this, userConfirmMsg);
        }

        /// <summary>
        /// Checks every loaded calculation, not only those of the selected contracts, and posts
        /// exMessage as a status-bar error when none is marked.
        /// </summary>
        private bool ExistBillCalcSelected(string exMessage)
        {
            var sel = _billCalculations.Any(c => c.Sel);
            if (!sel)
                SetTextOnStatusBar(exMessage, BoMessageTime.WaitSeconds, BoStatusBarMessageType.smt_Error);

            return sel;
        }

        #region CheckLinesFromContractsSelecteds
        /// <summary>
        /// Marks every calculation of each selected contract, whatever its type. It then syncs the
        /// line grid for the focused contract and refreshes the selection total.
        /// </summary>
        private void CheckAllLinesFromContractsSelecteds()
        {
            var contracts = GetSelectedsHelper.GetSelectedList<DataRowView>(viewContract);
            foreach (var contract in contracts)
            {
                var row = contract.Row;
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                var billCalculations = _billCalculations.Where(c => contractId.Equals(c.ContractId)).ToList();
                foreach (var billCalc in billCalculations)
                    billCalc.Sel = true;
            }

            CheckItemsFromContractSelected();
            FillTxtSelectionTotal(viewContract);
        }

        /// <summary>
        /// Like CheckAllLinesFromContractsSelecteds, but marks only the calculations that
        /// GetBillCalculationsByCalcType keeps for calcType. It never clears flags that were
        /// already set.
        /// </summary>
        private void CheckLinesFromContractsSelecteds(CalculationTypeEnum calcType)
        {
            var contracts = GetSelectedsHelper.GetSelectedList<DataRowView>(viewContract);
            foreach (var contract in contracts)
            {
                var row = contract.Row;
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                var billCalculations = GetBillCalculationsByCalcType(contractId, _billCalculations, calcType);
                foreach (var billCalc in billCalculations)
                    billCalc.Sel = true;
            }

            CheckItemsFromContractSelected();
            FillTxtSelectionTotal(viewContract);
        }
        #endregion

        #region GetBillCalculations
        /// <summary>
        /// Works only when the focused contract row is selected. It uses each loop index as a
        /// viewLine row handle, and stops at the first handle that yields no BillingCalculation. It
        /// only selects rows and never deselects them. NotChangeSelect is set around SelectRow so
        /// the selection handler does not write the flag back through SetBillingCalculationSel.
        /// </summary>
        private void CheckItemsFromContractSelected()
        {
            if (!viewContract.IsRowSelected(viewContract.FocusedRowHandle))
                return;

            var billCalculations = GetBillCalculationsBySelectedContractId();

            for (int i = 0; i < billCalculations.Count; i++)
            {
                BillingCalculation billCalc = viewLine.GetRow(i) as BillingCalculation;
                if (billCalc == null) 
                    return;

                if (billCalc.Sel)
                {
                    NotChangeSelect = true;
                    viewLine.SelectRow(i);
                    NotChangeSelect = false;
                }
            }
        }

        private List<BillingCalculation> GetBillCalculationsByCalcType(int contractId, 
            List<BillingCalculation> billCalculations, CalculationTypeEnum calcType)
        {
            // Report keeps only report-type calculations of the contract; any other calcType keeps
            // the non-report ones, so the two calls split a contract's lines with no overlap.
            if (CalculationTypeEnum.Report.Equals(calcType))
                return billCalculations.Where(c => contractId.Equals(c.ContractId) && c.IsCalculationTypeReport()).ToList();
            else
                return billCalculations.Where(c => contractId.Equals(c.ContractId) && !c.IsCalculationTypeReport()).ToList();
        }

        private List<BillingCalculation> GetBillCalculationsBySelectedContractId()
        {
            int contractId = GetSelectedContractIdByViewLine(false);
            return _billCalculations.Where(c => c.ContractId.Equals(contractId)).ToList();
        }

        /// <summary>
        /// Returns an empty list when no partial measurement is selected. Otherwise it returns the
        /// partial distributions that share the selected item's CondominiumMeasurementId.
        /// </summary>
        private List<CondominiumDistribution> GetDistributionsPartialByCondominiumMsrId()
        {
            var msrPartial = viewMsrPartialAllow.GetSelected<CondominiumMeasurementPartial>();
            if (msrPartial == null)
                return new List<CondominiumDistribution>();

            return _distributionsPartial.Where(c => c.CondominiumMeasurementId.Equals(msrPartial.CondominiumMeasurementId)).ToList();
        }
        #endregion

        #region GetSelecteds
        /// <summary>
        /// Collects the marked calculations of each selected contract, grouped by contract in the
        /// order the selection helper returns them. It returns an empty list when no contract is
        /// selected.
        /// </summary>
        private List<BillingCalculation> GetBillCalculationsSelectedsByContract()
        {
            var contracts = GetSelectedsHelper.GetSelectedList<DataRowView>(viewContract);
            var billCalculationsAll = new List<BillingCalculation>();

            foreach (var contract in contracts)
            {
                var row = contract.Row;
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                var billCalculations = _billCalculations.Where(c => contractId.Equals(c.ContractId) && c.Sel).ToList();
                billCalculationsAll.AddRange(billCalculations);
            }

            return billCalculationsAll;
        }

        /// <summary>
        /// Concatenates the distributions for each given partial measurement. An empty input gives
        /// an empty list, and two partials with the same measurement id add the same distributions
        /// twice.
        /// </summary>
        private List<CondominiumDistribution> GetDistributionsPartialBySelectedsMsrPartial(List<CondominiumMeasurementPartial> msrPartials)
        {
            List<CondominiumDistribution> distributions = new List<CondominiumDistribution>();
            foreach(var msrPartial in msrPartials)
            {
                var dist = _distributionsPartial.Where(c => c.CondominiumMeasurementId == msrPartial.CondominiumMeasurementId);
                distributions.AddRange(dist);
            }

            return distributions;
        }
        #endregion
    }
}
