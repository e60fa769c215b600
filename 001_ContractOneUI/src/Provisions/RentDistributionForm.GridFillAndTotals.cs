/*
 * Fills and totals the grids of the rent distribution form, one grid set per tab page. FillGrid
 * picks the loader for the active tab and then calls FillTxtTotal, which routes to contract,
 * billing-line or generic totals depending on the view passed in. For the billing-line grid, the
 * selected calculation picks a summary tab by billing type, and the selected line total is handed
 * to _rentDistCalcServ to recompute the distributions of the selected contract. Shared state
 * includes _rentDistributions, _rentDistributionsPartial, _billCalculations and the
 * NotChangeSelect flag, which mutes SetBillingCalculationSel while code sets the grid selection
 * itself. The loaders read cboDate.Selected, so FillCboDateType must have filled the combo first.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Provisions.RentDistributions;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using ContractOne.UI.Extensions;
using ContractOne.UI.Helpers;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTab;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using System.Data;
using Cursors = System.Windows.Forms.Cursors;

namespace ContractOne.UI.Provisions
{
    public partial class RentDistributionForm : Obberel.UI.Form
    {
        #region Rent Distributions

        /// <summary>
        /// Appends the contract's distributions to _rentDistributions without clearing it, so
        /// calling it twice for the same row adds the same distributions twice. The provision type
        /// comes from _rentDistQuery using the contract and classification ids, before any
        /// distribution query runs.
        /// </summary>
        private void FillRentDistributions(DataRow row)
        {
            var databaseName = Program.GetCompanyDb();
            // DataRow.Field<int> needs both the Id and ClassificationId columns to hold non-null
            // integers; a DBNull in either throws before any query runs.
            var contractId = row.Field<int>(Contract.FieldsName.Id);
            var classificationId = row.Field<int>(Contract.FieldsName.ClassificationId);
            var typeEnum = _rentDistQuery.GetAndValidClassificationProvisionType(contractId, classificationId);

            var billFilters = GetFilters();
            // The distribution filter starts from the current billing filters and the company
            // database, then is narrowed to this one contract and provision type.
            var distFilters = _rentDistQuery.GetRentDistributionFilterByBillingFilters(billFilters, databaseName);
            distFilters.ContractId = contractId;
            distFilters.ClassificationProvisionTypeEnum = typeEnum;

            var listDist = _rentDistQuery.GetRentDistributions(distFilters);

            _rentDistributions.AddRange(listDist);
        }

        #endregion
        #region Grids
        /// <summary>
        /// Binds the line grid to the calculations of the selected contract, then restores the
        /// selection, refreshes the summary tab and totals, and rebinds the distribution grid.
        /// FillTxtTotal(viewLine) recomputes distribution values through RefreshRentDistTotals
        /// before FillGridRentDistribution rebinds that grid.
        /// </summary>
        private void FillGridStructure()
        {
            var billCalculations = GetBillCalculationsBySelectedContractId();
            gridLine.DataSource = billCalculations;
            for (int i = 0; i < billCalculations.Count; i++)
            {
                // The loop restores grid selection from each calculation's Sel flag, using the
                // list index as the row handle. It stops at the first row that is not a
                // BillingCalculation; the best-fit, summary and total steps below still run.
                if (viewLine.GetRow(i) is not BillingCalculation selectedItem) break;
                if (selectedItem.Sel)
                {
                    // SetBillingCalculationSel does nothing while NotChangeSelect is true, so
                    // restoring the selection here leaves the Sel flags being read unchanged. It
                    // also keeps the per-contract select-all logic from running.
                    NotChangeSelect = true;
                    viewLine.SelectRow(i);
                    NotChangeSelect = false;
                }
            }

            viewLine.BestFitColumns();
            viewLine.ExpandAllGroups();
            FillGridsSummary();
            FillTxtTotal(viewLine);
            FillGridRentDistribution();
        }
        /// <summary>
        /// Shows the selected calculation in the summary tab that fits its billing type. All
        /// summary grids and the info memo are cleared first, so a line with no selection leaves
        /// them empty rather than showing the previous calculation. The single calculation is
        /// wrapped in a one-item list because the summary grids bind to lists.
        /// </summary>
        private void FillGridsSummary()
        {
            var billCalculation = viewLine.GetSelected<BillingCalculation>();

            SetSummariesEmpty();
            if (billCalculation == null) return;

            var summaries = new List<BillingCalculation> { billCalculation };

            // A billing type other than the four cases leaves every summary grid empty, but the
            // memo is still filled below.
            switch (billCalculation.BillingTypeEnum)
            {
                case BillingTypeEnum.Measurement:
                    gridMeasurement.DataSource = summaries;
                    viewMeasurement.BestFitColumns();

                    tabControlSummary.SelectedTabPage = tabPageMeasurement;
                    break;

                case BillingTypeEnum.Installment:
                // Recurrence calculations share the installment summary grid and tab.
                case BillingTypeEnum.Recurrence:
                    gridInstallment.DataSource = summaries;
                    viewInstallment.BestFitColumns();

                    tabControlSummary.SelectedTabPage = tabPageInstallment;
                    break;

                case BillingTypeEnum.Calculation:
                    FillGridsSummaryCalculation(billCalculation, summaries);
                    break;
            }

            SetEditMemoAllowBillInfo(billCalculation);
        }
        /// <summary>
        /// The calculation checks are separate ifs, not else-ifs, so a calculation matching several
        /// of them fills each matching grid. The tab of the last match stays selected. For example,
        /// a calculation that is both quantity and value fills the expense and expression grids and
        /// ends on the expression tab.
        /// </summary>
        private void FillGridsSummaryCalculation(BillingCalculation billCalculation, List<BillingCalculation> summaries)
        {
            if (billCalculation.IsCalculationQuantity())
            {
                gridExpense.DataSource = billCalculation.Expenses;
                viewExpense.BestFitColumns();

                tabControlSummary.SelectedTabPage = tabPageExpense;
            }
            if (billCalculation.IsCalculationValue())
            {
                gridExpression.DataSource = billCalculation.Expressions;
                viewExpression.BestFitColumns();

                tabControlSummary.SelectedTabPage = tabPageExpression;
            }
            if (billCalculation.IsCalculationValueSaleReport())
            {
                // Binds a fresh one-item list holding the same calculation that summaries holds.
                gridCalcSaleReport.DataSource = new List<BillingCalculation> { billCalculation };
                viewCalcSaleReport.BestFitColumns();

                tabControlSummary.SelectedTabPage = tabPageCalcSaleReport;
            }
            if (billCalculation.IsCalculationValueExpApp())
            {
                gridExpApp.DataSource = billCalculation.ExpApportionments;
                viewExpApp.BestFitColumns();

                tabControlSummary.SelectedTabPage = tabPageExpApp;
            }
            if (billCalculation.IsCalculationNone())
            {
                gridCntLine.DataSource = summaries;
                viewCntLine.BestFitColumns();

                tabControlSummary.SelectedTabPage = tabPageLineCalculation;
            }
        }
        /// <summary>
        /// Rebinds the distribution grid to the distributions of the selected contract and expands
        /// its groups so every row is visible.
        /// </summary>
        private void FillGridRentDistribution()
        {
            var distributions = GetRentDistributionsBySelectedContractId();
            gridRentDist.DataSource = distributions;
            viewRentDist.BestFitColumns();
            viewRentDist.ExpandAllGroups();
        }
        /// <summary>
        /// Rebinds the partial distribution grid to the distributions that match the focused
        /// partial measurement.
        /// </summary>
        private void FillGridRentDistributionPartial()
        {
            var distributions = GetRentDistributionsPartialByRentMsrId();
            gridRentDistPartial.DataSource = distributions;
            viewRentDistPartial.BestFitColumns();
            viewRentDistPartial.ExpandAllGroups();
        }
        /// <summary>
        /// Shows the text the calculation builds for itself in the read-only info memo.
        /// </summary>
        private void SetEditMemoAllowBillInfo(BillingCalculation billCalculation)
        {
            editMemoAllowInfo.Text = billCalculation.GetInfo();
        }
        /// <summary>
        /// The chained assignment sets all seven summary grids' data sources to null in one
        /// statement.
        /// </summary>
        private void SetSummariesEmpty()
        {
            gridMeasurement.DataSource = gridInstallment.DataSource = gridCntLine.DataSource =
            gridExpense.DataSource = gridExpression.DataSource = gridCalcSaleReport.DataSource =
            gridExpApp.DataSource = null;

            editMemoAllowInfo.Text = string.Empty;
        }
        #endregion

        #region Partial Allowed
        /// <summary>
        /// Loads the partial-allow measurements for the current filters and date type, adds their
        /// products and beneficiaries, and binds them. The partial distribution list is rebuilt
        /// from those same measurements before its grid is bound, so both grids come from one load.
        /// Exception notifications from _rentDistQuery are raised last.
        /// </summary>
        private void FillGridRentMsrPartialAllow()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var billFilter = GetFilters();
            // cboDate.Selected.Value is the DateType key chosen in the combo, passed on as a
            // string.
            var rentMeasurements = _rentMsrPartialQuery.GetRentMsrsPartialAllowedProvisionedToAllow(billFilter, cboDate.Selected.Value.To<string>());

            _rentMsrPartialQuery.AddProductsBeneficiaries(rentMeasurements);

            gridRentMsrPartialAllow.DataSource = rentMeasurements;
            viewRentMsrPartialAllow.BestFitColumns();

            FillRentDistributionsPartial(rentMeasurements);
            FillGridRentDistributionPartial();

            CreateNotificationExceptionPartialIfNecessary(_rentDistQuery, false);
        }
        /// <summary>
        /// Clears _rentDistributionsPartial, then runs one distribution query per measurement. An
        /// empty list leaves it empty.
        /// </summary>
        private void FillRentDistributionsPartial(List<RentMeasurementPartial> rentMsrPartials)
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _rentDistributionsPartial.Clear();
            var databaseName = Program.GetCompanyDb();
            foreach (var c in rentMsrPartials)
            {
                // The filter is rebuilt from GetFilters on each pass so the contract, type,
                // measurement and status set for one measurement do not carry over into the next
                // query.
                var billFilters = GetFilters();
                var distFilters = _rentDistQuery.GetRentDistributionFilterByBillingFilters(billFilters, databaseName);
                distFilters.ContractId = c.RentMeasurementContractId;
                distFilters.ClassificationProvisionTypeEnum = c.RentMsrClassificationProvisionTypeEnum;
                distFilters.RentMeasurementId = c.RentMeasurementId;
                distFilters.RentMeasurementStatusEnum = c.RentMeasurementStatusEnum;
                var rentDistributions = _rentDistQuery.GetRentDistributions(distFilters);
                _rentDistributionsPartial.AddRange(rentDistributions);
            }
        }
        #endregion

        #region Rent Msr Order
        /// <summary>
        /// Binds the measurement order grid to the orders that match the current filters and the
        /// selected date type.
        /// </summary>
        private void FillGridRentMsrOrder()
        {
            var billFilter = GetFilters();

            var rentMeasurements = _rentMsrOrderQuery.GetRentMeasurementOrders(billFilter, cboDate.Selected.Value.To<string>());

            gridRentMsrOrder.DataSource = rentMeasurements;
            viewRentMsrOrder.BestFitColumns();
            viewRentMsrOrder.ExpandAllGroups();
        }
        #endregion

        #region Rent Msr Invoice
        private void FillGridRentMsrInvoice()
        {
            var billFilter = GetFilters();
            // The invoice tab always queries PaymentProvisioned billings, overriding any status
            // GetFilters set.
            billFilter.BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;

            var rentMeasurements = _rentMsrInvoiceQuery.GetRentMeasurementInvoices(billFilter, cboDate.Selected.Value.To<string>());

            gridRentMsrInvoice.DataSource = rentMeasurements;
            viewRentMsrInvoice.BestFitColumns();
            viewRentMsrInvoice.ExpandAllGroups();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Dispatches on the active tab. If no tab matches, nothing is reloaded, although the wait
        /// cursor is still set. The allow-doc tab reloads the contract grid but totals viewLine.
        /// </summary>
        private void FillGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (IsTabPageAllowDoc())
            {   FillGridContract();
                FillTxtTotal(viewLine);
            }
            else if (IsTabPageRentMsrOrder())
            {   FillGridRentMsrOrder();
                FillTxtTotal(viewRentMsrOrder);
            }
            else if (IsTabPageRentMsrInvoice())
            {   FillGridRentMsrInvoice();
                FillTxtTotal(viewRentMsrInvoice);
            }
            else if (IsTabPagePartialAllowed())
            {   FillGridRentMsrPartialAllow();
                FillTxtTotal(viewRentMsrPartialAllow);
            }
        }

        /// <summary>
        /// Takes one of three paths. viewLine updates only the line total boxes, which also
        /// recomputes distributions, and leaves txtTotal untouched. viewContract sums
        /// _billCalculations for the contracts in the grid. Any other view totals its own data
        /// source after discount.
        /// </summary>
        private void FillTxtTotal(GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtTotal(view);
                return;
            }

            var txtValue = viewContract.Equals(view) ? GetContractsTotal() : GetTotal(view);

            txtTotal.EditValue = txtValue;

            FillTxtSelectionTotal(view);
        }

        private void FillLineTxtTotal(GridView view)
        {
            txtLineTotal.EditValue = GetTotal(view);

            FillLineTxtSelectionTotal(view);
        }

        /// <summary>
        /// For viewLine, refreshes the line selection boxes and sets the overall selected total
        /// from the Sel flags of calculations whose contract rows are selected. Other views follow
        /// the same contract-or-view split as FillTxtTotal.
        /// </summary>
        private void FillTxtSelectionTotal(GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtSelectionTotal(view);
                txtSelectedTotal.EditValue = GetContractsSelectedTotal();
                return;
            }

            var selectedTotal = viewContract.Equals(view) ? GetContractsSelectedTotal() : GetSelectedTotal(view);
            txtSelectedTotal.EditValue = selectedTotal;
        }

        /// <summary>
        /// The selected line total also drives the distribution recalculation, so changing the line
        /// selection changes the distributed values.
        /// </summary>
        private void FillLineTxtSelectionTotal(GridView view)
        {
            var selectedTotal = GetSelectedTotal(view);
            txtLineSelectedTotal.EditValue = selectedTotal;

            RefreshRentDistTotals(selectedTotal);
        }

        /// <summary>
        /// Notifications are cleared first so only those from this calculation remain. The selected
        /// total is then spread over the selected contract's distributions, and RefreshData
        /// repaints the grid with the new values.
        /// </summary>
        private void RefreshRentDistTotals(decimal selectedTotal)
        {
            _rentDistCalcServ.ClearAllNotifications();
            var distributions = GetRentDistributionsBySelectedContractId();
            _rentDistCalcServ.CalcDistributionValue(distributions, selectedTotal);
            viewRentDist.RefreshData();
        }

        /// <summary>
        /// A view without a data source is totalled over an empty list. Discounts are applied by
        /// _serviceBilling, not summed here.
        /// </summary>
        private decimal GetTotal(GridView view)
        {
            var viewSource = view.DataSource != null ? view.DataSource as IEnumerable<IDocumentTotalToAllow> :
                                                   new List<IDocumentTotalToAllow>();

            var totalAfterDiscount = _serviceBilling.GetDocTotalAfterDiscount(viewSource);

            return totalAfterDiscount;
        }

        private decimal GetSelectedTotal(GridView view)
        {
            var selectedItems = GetSelectedsHelper.GetSelectedList<IDocumentTotalToAllow>(view);

            var totalAfterDiscount = _serviceBilling.GetDocTotalAfterDiscount(selectedItems);
            return totalAfterDiscount;
        }

        /// <summary>
        /// A plain sum of DocTotalToAllow with no discount step; an empty sequence gives 0.
        /// </summary>
        public decimal GetDocumentsTotal(IEnumerable<BillingCalculation> listDocumentToCalcTotal)
        {
            var docTotal = listDocumentToCalcTotal.Sum(c => c.DocTotalToAllow);

            return docTotal;
        }

        /// <summary>
        /// Sums DocTotalToAllow over the calculations of every contract row in the grid, with no
        /// discount step. A data source that is not a DataTable gives 0. Example: contract rows 5
        /// and 7 with calculations 5:100, 5:50, 7:30 and 9:10 give 180, since contract 9 has no
        /// row.
        /// </summary>
        private decimal GetContractsTotal()
        {
            var total = 0M;
            if (gridContract.DataSource is not DataTable dtbSource) return decimal.Zero;

            foreach (DataRow row in dtbSource.Rows)
            {
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                var sum = _billCalculations.Where(c => contractId.Equals(c.ContractId))
                                           .Sum(c => c.DocTotalToAllow);

                total += sum;
            }
            return total;
        }

        /// <summary>
        /// Counts only contract rows selected in viewContract, and within them only calculations
        /// with Sel set. Example: with contract 5 selected and its calculations 100 (Sel) and 50
        /// (not Sel), the total is 100.
        /// </summary>
        private decimal GetContractsSelectedTotal()
        {
            var total = 0M;
            var gridLines = GetSelectedsHelper.GetSelectedList<DataRowView>(viewContract);
            foreach (var item in gridLines)
            {
                var row = item.Row;
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                var sum = _billCalculations.Where(c => contractId.Equals(c.ContractId) && c.Sel)
                                          .Sum(c => c.DocTotalToAllow);
                total += sum;
            }
            return total;
        }

        /// <summary>
        /// Acts only for viewLine and only when selection is not being restored by code. The
        /// focused row's selection state is copied into the Sel flag of the calculation GetSelected
        /// returns, and then the contract-wide rule is applied.
        /// </summary>
        private void SetBillingCalculationSel(GridView view)
        {
            if (!view.Equals(viewLine)) return;
            if (!NotChangeSelect)
            {
                var isRowSelected = view.IsRowSelected(view.FocusedRowHandle);
                var billCalculation = view.GetSelected<BillingCalculation>();
                billCalculation.Sel = isRowSelected;

                SelecteOrUnselectAll(view, billCalculation.ContractId);
            }
        }

        /// <summary>
        /// If every row in the view is selected, every calculation of that contract in
        /// _billCalculations gets Sel true. If no row is selected, they all get false. Any partial
        /// selection leaves the flags as they are. Example: 3 rows with 3 selected sets all to
        /// true; 2 of 3 changes nothing here.
        /// </summary>
        private void SelecteOrUnselectAll(GridView view, int contractId)
        {
            if (view.RowCount.Equals(view.SelectedRowsCount) || decimal.Zero.Equals(view.SelectedRowsCount))
            {
                var selectAll = view.RowCount.Equals(view.SelectedRowsCount);
                var itemsContract = _billCalculations.Where(c => contractId.Equals(c.ContractId)).ToList();
                itemsContract.ForEach(c => c.Sel = selectAll);
            }
        }

        /// <summary>
        /// Fills the date combo for the active tab. SelectedIndex 1 picks the second entry, which
        /// is DueDate in both branches.
        /// </summary>
        private void FillCboDateType()
        {
            cboDate.ValidValues.Clear();
            if (IsTabPageAllowDoc() || IsTabPagePartialAllowed())
            {
                cboDate.ValidValues.Add(DateType.InvoiceDate, "Faturamento");
                cboDate.ValidValues.Add(DateType.DueDate, "Vencimento (Parc./Medição)");
            }
            else
            {
                cboDate.ValidValues.Add(DateType.RentMsrOrderAddDate, "Data de Adição");
                cboDate.ValidValues.Add(DateType.DueDate, "Vencimento");
            }
            cboDate.SelectedIndex = 1;
        }

        /// <summary>
        /// Makes only the given page visible and hides every other summary page.
        /// </summary>
        private void SetVisibleTabPage(XtraTabPage tabPage)
        {
            foreach (XtraTabPage item in tabControlSummary.TabPages)
                item.PageVisible = item.Equals(tabPage);
        }

        /// <summary>
        /// Falls back to viewLine when no known tab is active.
        /// </summary>
        private GridView GetSelectedViewByTabControlBillingCalc()
        {
            if (IsTabPageAllowDoc()) return viewLine;
            if (IsTabPagePartialAllowed()) return viewRentDistPartial;
            if (IsTabPageRentMsrOrder()) return viewRentMsrOrder;
            if (IsTabPageRentMsrInvoice()) return viewRentMsrInvoice;
            return viewLine;
        }

        /// <summary>
        /// Reads the focused value of the active tab's view. It throws a localized error when
        /// nothing is focused, so callers get an exception rather than 0.
        /// </summary>
        private int GetSelectedContractIdByTabControlBillingCalc()
        {
            var view = GetSelectedViewByTabControlBillingCalc();
            var value = view.GetFocusedValue();
            if (value == null) throw new Exception("Contrato não encontrado".i18n());
            return value.To<int>();
        }

        /// <summary>
        /// The button's visibility and enabled state always change together.
        /// </summary>
        private void SetBtnCalcDistVisible(bool visible)
        {
            btnCalcDist.Visible = btnCalcDist.Enabled = visible;
        }
        #endregion

        #region Controls
        /// <summary>
        /// Each SetPageControls method returns early unless its own tab is active, so calling all
        /// four applies only the active tab's setup. The calculate-distribution button shows only
        /// on the allow-doc tab.
        /// </summary>
        private void SetControlsByTabPage()
        {
            SetPageControlsAllowDoc();
            SetPageControlsAllowPartialDoc();
            SetPageControlsRentMsrOrder();
            SetPageControlsRentMsrInvoice();
            SetBtnCalcDistVisible(IsTabPageAllowDoc());
        }
        private void SetPageControlsAllowDoc()
        {
            if (!IsTabPageAllowDoc()) return;

            lbDocSelectedTotal.Text = "Total à Liberar".i18n();
            // Only the allow-bill bar button stays visible on this tab; every other item in
            // barManagerBillOpt is hidden.
            foreach (BarButtonItem item in barManagerBillOpt.Items)
                item.Visibility = item.Equals(barButtonItemAllowBill) ?
                                  DevExpress.XtraBars.BarItemVisibility.Always :
                                  DevExpress.XtraBars.BarItemVisibility.Never;

            FillCboDateType();
            // Allow-doc totals go through the viewContract path, which sums _billCalculations per
            // contract row.
            FillTxtTotal(viewContract);
        }

        private void SetPageControlsAllowPartialDoc()
        {
            if (!IsTabPagePartialAllowed()) return;

            lbDocSelectedTotal.Text = "Total à Liberar".i18n();
            foreach (BarButtonItem item in barManagerBillOpt.Items)
                item.Visibility = item.Equals(barButtonItemAllowPartial) ?
                                  DevExpress.XtraBars.BarItemVisibility.Always :
                                  DevExpress.XtraBars.BarItemVisibility.Never;

            FillCboDateType();
            FillTxtTotal(viewRentMsrPartialAllow);
        }

        private void SetPageControlsRentMsrOrder()
        {
            if (!IsTabPageRentMsrOrder()) return;

            lbDocSelectedTotal.Text = "Total Selecionado";
            // The order tab shows both the bill and cancel-approval buttons and hides the rest.
            foreach (BarButtonItem item in barManagerBillOpt.Items)
                item.Visibility = item.Equals(barButtonItemBill) || item.Equals(barButtonItemCancelMsrApp) ?
                    DevExpress.XtraBars.BarItemVisibility.Always :
                    DevExpress.XtraBars.BarItemVisibility.Never;

            FillCboDateType();
            FillTxtTotal(viewRentMsrOrder);
        }

        private void SetPageControlsRentMsrInvoice()
        {
            if (!IsTabPageRentMsrInvoice()) return;

            lbDocSelectedTotal.Text = "Total Selecionado";
            foreach (BarButtonItem item in barManagerBillOpt.Items)
                item.Visibility = item.Equals(barButtonItemCancelBill) ?
                    DevExpress.XtraBars.BarItemVisibility.Always :
                    DevExpress.XtraBars.BarItemVisibility.Never;

            FillCboDateType();
            FillTxtTotal(viewRentMsrInvoice);
        }

        private void CreateContextMenus()
        {
            CreateContextMenuContract();
            CreateContextMenusByNavBarGroup();
        }

        /// <summary>
        /// Builds the contract grid's context menu from the links of navBarGroupBillCalc.
        /// Separators become "-" entries, and the check-items link becomes the nested menu from
        /// CreateItemsToSelect. Every other link becomes an item whose click calls PerformClick on
        /// that link. Each lambda captures its own link, because a foreach variable is new on every
        /// pass.
        /// </summary>
        private void CreateContextMenuContract()
        {
            var contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
            foreach (NavBarItemLink item in navBarGroupBillCalc.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                    contextMenuStrip.Items.Add("-");

                else
                {
                    if (item.Item.Equals(navBarItemCheckItems))
                        contextMenuStrip.Items.Add(CreateItemsToSelect(item.Caption, item.GetImage()));
                    else
                        contextMenuStrip.Items.Add(item.Caption, item.GetImage(), (sender, e) => { item.PerformClick(); });
                }
            }

            gridContract.ContextMenuStrip = contextMenuStrip;
            viewContract.CreateMenuExportLocalized();
        }

        /// <summary>
        /// Gives each measurement grid a context menu built from the links of its matching nav bar
        /// group.
        /// </summary>
        private void CreateContextMenusByNavBarGroup()
        {
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridRentMsrPartialAllow, viewRentMsrPartialAllow, this.navBarGroupPartialAllow);
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridRentMsrOrder, viewRentMsrOrder, this.navBarGroupMsrApp);
            new ContextMenuHelper().CreateContextMenuByNavGroup(gridRentMsrInvoice, viewRentMsrInvoice, this.navBarGroupBilling);
        }

        /// <summary>
        /// Opens the selection menu only when the mouse position in CurrentMouseEventArgs is over a
        /// nav bar link. The menu is placed at the link's right edge and top, converted to screen
        /// coordinates.
        /// </summary>
        private void CreateContextMenuToSelectLines()
        {
            var navBarControl = navBarControlBillCalc;
            var hitInfo = navBarControl.CalcHitInfo(CurrentMouseEventArgs.Location);

            if (hitInfo.InLink)
            {
                var viewInfo = navBarControl.GetViewInfo().GetLinkInfo(hitInfo.Link);
                var point = new System.Drawing.Point(viewInfo.Bounds.Right, viewInfo.Bounds.Y);
                point = navBarControl.PointToScreen(point);

                var contextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
                contextMenuStrip.Items.Add(CreateItemsToSelectAll());
                contextMenuStrip.Items.Add(CreateItemsToSelectItems());
                contextMenuStrip.Items.Add(CreateItemsToSelectSaleReports());
                // Dispose is queued with BeginInvoke so the strip is disposed after its Closed
                // handlers finish rather than from inside its own event.
                contextMenuStrip.Closed += (s, e) => BeginInvoke(new Action(contextMenuStrip.Dispose));

                contextMenuStrip.Show(point.X, point.Y);
            }
        }
        #endregion
    }
}
