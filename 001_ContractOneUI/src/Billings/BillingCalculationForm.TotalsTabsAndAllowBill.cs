/*
 * Computes the totals of the active tab's grid, keeps the Sel flags of the shared
 * _billCalculations list in step with grid selection, builds context menus from nav bar groups,
 * and runs the release flows. FillGrid picks a grid by the selected page of tabControlBillingCalc,
 * fills it, then fills that grid's totals. Document grids are totalled through
 * _serviceBilling.GetDocTotalAfterDiscount, while the contract grid sums DocTotalToAllow of
 * matching _billCalculations. Line selection, contract-driven marking and the selected totals all
 * read or write the same Sel flags, and AllowBill and AllowBillGroup send the marked items to
 * _billCalcServ. Both release flows refuse to run until IsSearchLastControlClicked is true, which
 * FillGrid sets after every refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.UI.Extensions;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraNavBar.ViewInfo;
using DevExpress.XtraTab;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI.Helpers.Extentions;
using static ContractOne.UI.Helpers.CursorHelper;
using static ContractOne.UI.Helpers.GetSelectedsHelper;
using BoMessageTime = Obberel.UI.BoMessageTime;
using BoStatusBarMessageType = Obberel.UI.BoStatusBarMessageType;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Obberel.UI.Form, IFormLanguage
    {
        #region Atualizar Grid
        /// <summary>
        /// Only one branch runs, chosen by the selected tab. On the release tab the contract grid
        /// is reloaded but only the line totals are refreshed, because FillTxtTotal(viewLine) goes
        /// to the line-only boxes. If no tab matches, nothing is filled, but the search flag is
        /// still set.
        /// </summary>
        private void FillGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (IsTabPageAllowDoc())
            {
                FillGridContract();
                FillTxtTotal(viewLine);
            }
            else if (IsTabPageMsrWaitingAllowSalesReport())
            {
                FillGridMsrWaitingAllowSalesReport();
                FillTxtTotal(viewMsrWaitingSalesReport);
            }
            else if (IsTabPageMsrApp())
            {
                FillGridMsrApp();
                FillTxtTotal(viewMsrApp);
            }
            else if (IsTabPageBilling())
            {
                FillGridBilling();
                FillTxtTotal(viewBilling);
            }

            // Set on every refresh. AllowBill and AllowBillGroup check this flag before running.
            IsSearchLastControlClicked = true;
        }

        #endregion
        #region Atualizar Totais
        /// <summary>
        /// viewLine updates only txtLineTotal and txtLineSelectedTotal, and returns early so
        /// txtTotal and txtSelectedTotal keep their values. viewContract is summed from
        /// _billCalculations per contract row. Every other view uses the discount-aware service
        /// total.
        /// </summary>
        private void FillTxtTotal(GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtTotal(view);
                return;
            }

            decimal total;

            if (viewContract.Equals(view))
                total = GetContractsTotal();
            else
                total = GetTotal(view);

            txtTotal.EditValue = total;

            FillTxtSelectionTotal(view);
        }

        private void FillLineTxtTotal(GridView view)
        {
            txtLineTotal.EditValue = GetTotal(view);

            FillLineTxtSelectionTotal(view);
        }

        /// <summary>
        /// For viewLine, marking a line changes the Sel sum of its contract. Both the line selected
        /// total and the contract selected total are refreshed.
        /// </summary>
        private void FillTxtSelectionTotal(GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtSelectionTotal(view);
                txtSelectedTotal.EditValue = GetContractsSelectedTotal();

                return;
            }

            decimal selectedTotal;

            if (viewContract.Equals(view))
                selectedTotal = GetContractsSelectedTotal();
            else
                selectedTotal = GetSelectedTotal(view);

            txtSelectedTotal.EditValue = selectedTotal;
        }

        private void FillLineTxtSelectionTotal(GridView view)
        {
            txtLineSelectedTotal.EditValue = GetSelectedTotal(view);
        }

        private decimal GetTotal(GridView view)
        {
            // A null DataSource becomes an empty list, so the service always receives a sequence.
            IEnumerable<IDocumentTotalToAllow> datasource = view.DataSource != null ? view.DataSource
                                                                                    as IEnumerable<IDocumentTotalToAllow>
                                                                                    : new List<IDocumentTotalToAllow>();

            return _serviceBilling.GetDocTotalAfterDiscount(datasource);
        }

        private decimal GetSelectedTotal(GridView view)
        {
            List<IDocumentTotalToAllow> datasourceSelecteds = GetSelectedList<IDocumentTotalToAllow>(view);

            return _serviceBilling.GetDocTotalAfterDiscount(datasourceSelecteds);
        }

        /// <summary>
        /// Plain sum of DocTotalToAllow with no discount applied. An empty input gives 0.
        /// </summary>
        public decimal GetDocumentsTotal(IEnumerable<BillingCalculation> listDocumentToCalcTotal)
        {
            decimal docsTotal = listDocumentToCalcTotal.Sum(c => c.DocTotalToAllow);

            return docsTotal;
        }

        /// <summary>
        /// Adds every calculation of each contract row, whether or not it is marked. Example: rows
        /// for contracts 5 and 7, with items 5:100, 5:50 and 7:30, give 180. A contract appearing
        /// in two rows would be counted twice.
        /// </summary>
        private decimal GetContractsTotal()
        {
            decimal total = default;

            // If DataSource is null or not a DataTable, the total is 0 and no rows are read.
            if ((gridContract.DataSource as DataTable) == null)
                return decimal.Zero;

            foreach (DataRow row in (gridContract.DataSource as DataTable).Rows)
            {
                int contractId = row.Field<int>(Contract.FieldsName.Id);

                total += _billCalculations.Where(c => contractId.Equals(c.ContractId))
                                          .Sum(c => c.DocTotalToAllow);
            }

            return total;
        }

        /// <summary>
        /// Counts only marked items of the selected contract rows. Example: contract 5 is selected,
        /// with item 100 marked and item 50 unmarked, giving 100.
        /// </summary>
        private decimal GetContractsSelectedTotal()
        {
            decimal selectedTotal = default;

            List<DataRowView> rowsSelecteds = GetSelectedList<DataRowView>(viewContract);

            foreach (DataRowView rowView in rowsSelecteds)
            {
                DataRow row = rowView.Row;
                int contractId = row.Field<int>(Contract.FieldsName.Id);

                var total = _billCalculations.Where(c => contractId.Equals(c.ContractId) && c.Sel)
                                             .Sum(c => c.DocTotalToAllow);

                selectedTotal += total;
            }

            return selectedTotal;
        }
        #endregion
        #region Manipular Seleções dos itens [Checkboxes]
        /// <summary>
        /// Reacts only to the line grid. NotChangeSelect is true while
        /// CheckItemsFromContractSelected selects rows in code, so those selections do not feed
        /// back into Sel here.
        /// </summary>
        private void SetBillingCalculationSel(GridView view)
        {
            if (!view.Equals(viewLine))
                return;

            // An empty line grid (its selection cleared) has no focused line to mark.
            if (!NotChangeSelect && view.IsDataRow(view.FocusedRowHandle))
            {
                // The focused row's current selection state is copied into its Sel flag.
                bool selected = view.IsRowSelected(view.FocusedRowHandle);
                BillingCalculation billCalc = view.GetSelected<BillingCalculation>();

                billCalc.Sel = selected;

                // Afterwards, a full or empty selection is spread to every item of the contract.
                SelecteOrUnselectAll(view, billCalc.ContractId);
            }
        }

        /// <summary>
        /// Only the two extreme cases act. If every line row is selected, every item of the
        /// contract in _billCalculations gets Sel true; if none is selected, every item gets false.
        /// With a partial selection, only the item set by the caller has changed.
        /// </summary>
        private void SelecteOrUnselectAll(GridView view, int contractId)
        {
            if (view.RowCount.Equals(view.SelectedRowsCount) || decimal.Zero.Equals(view.SelectedRowsCount))
            {
                // True only for a full selection. The zero-count case therefore clears all.
                bool selectAll = view.RowCount.Equals(view.SelectedRowsCount);
                var docs = _billCalculations.Where(c => contractId.Equals(c.ContractId))
                                            .ToList();

                docs.ForEach(c => c.Sel = selectAll);
            }
        }
        #endregion
        #region DateType
        /// <summary>
        /// The release tab offers only the due date, while the other tabs offer add date then due
        /// date. Index 0 makes the first entry the default, so the release tab starts on due date
        /// and the others on add date.
        /// </summary>
        private void FillCboDateType()
        {
            cboDate.ValidValues.Clear();

            if (IsTabPageAllowDoc())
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
        #endregion
        #region TabPages
        /// <summary>
        /// Shows only the given page of tabControlSummary and hides every other page.
        /// </summary>
        private void SetVisibleTabPage(XtraTabPage tabPage)
        {
            foreach (XtraTabPage tab in tabControlSummary.TabPages)
                tab.PageVisible = tab.Equals(tabPage);
        }

        /// <summary>
        /// Only three tabs have a branch. The tab for measurements waiting for a sales report, and
        /// any other case, fall back to viewLine.
        /// </summary>
        private GridView GetSelectedViewByTabControlBillingCalc()
        {
            if (IsTabPageAllowDoc())
                return viewLine;
            else if (IsTabPageMsrApp())
                return viewMsrApp;
            else if (IsTabPageBilling())
                return viewBilling;

            return viewLine;
        }

        /// <summary>
        /// Reads the focused value of the view chosen by the current tab. A null value throws a
        /// localized exception instead of returning a default id.
        /// </summary>
        private int GetSelectedContractIdByTabControlBillingCalc()
        {
            GridView view = GetSelectedViewByTabControlBillingCalc();
            object id = view.GetFocusedValue();

            if (id == null)
                throw new Exception("Contrato não encontrado".i18n());

            return id.To<int>();
        }
        #endregion
        #region TabPageSett
        /// <summary>
        /// All four setters are called, but each returns unless its tab is selected, so at most one
        /// applies. The date filters are formatted in every case.
        /// </summary>
        private void SetControlsByTabPage()
        {
            SetPageControlsAllowDoc();
            SetPageControlsMsrWaitingAllowSalesReport();
            SetPageControlsMsrApp();
            SetPageControlsBilling();
            FormatDateFiltersByPatternMonthYear();
        }

        private void SetPageControlsAllowDoc()
        {
            if (!IsTabPageAllowDoc())
                return;

            // Only the release tab uses this label, and it totals the contract grid instead of a
            // document grid.
            lbDocSelectedTotal.Text = "Total à Liberar".i18n();
            FillCboDateType();
            FillTxtTotal(viewContract);
        }

        private void SetPageControlsMsrWaitingAllowSalesReport()
        {
            if (!IsTabPageMsrWaitingAllowSalesReport())
                return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();
            FillCboDateType();
            FillTxtTotal(viewMsrWaitingSalesReport);
        }

        private void SetPageControlsMsrApp()
        {
            if (!IsTabPageMsrApp())
                return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();
            FillCboDateType();
            FillTxtTotal(viewMsrApp);
        }

        private void SetPageControlsBilling()
        {
            if (!IsTabPageBilling())
                return;

            lbDocSelectedTotal.Text = "Total Selecionado".i18n();
            FillCboDateType();
            FillTxtTotal(viewBilling);
        }
        #endregion
        #region Menu de Contexto
        private void CreateContextMenus()
        {
            CreateContextMenuContract();
            CreateContextMenusByNavBarGroup();
        }

        /// <summary>
        /// Mirrors the links of navBarGroupBillCalc onto the contract grid. Separators become menu
        /// separators. The check-items link becomes a submenu with the two selection choices. Every
        /// other link forwards its click to PerformClick, so menu and nav bar run the same
        /// handlers.
        /// </summary>
        private void CreateContextMenuContract()
        {
            ContextMenuStrip menu = new ContextMenuStrip();

            foreach (NavBarItemLink item in navBarGroupBillCalc.ItemLinks)
            {
                if (item.Item is NavBarSeparatorItem)
                {
                    menu.Items.Add("-");
                    continue;
                }

                if (item.Item.Equals(navBarItemCheckItems))
                {
                    menu.Items.Add(CreateItemsToSelect(item.Caption, item.GetImage()));
                    continue;
                }

                // Each lambda captures its own loop item, so each entry clicks its own link.
                menu.Items.Add(item.Caption, item.GetImage(), (sender, e) =>
                {
                    item.PerformClick();
                });
            }

            gridContract.ContextMenuStrip = menu;

            viewContract.CreateMenuExportLocalized();
        }

        private void CreateContextMenusByNavBarGroup()
        {
            new ContextMenuHelper()
                .CreateContextMenuByNavGroup(gridMsrWaitingSalesReport, viewMsrWaitingSalesReport, navBarGroupMsrWaitingAllowSalesReport);

            new ContextMenuHelper()
                .CreateContextMenuByNavGroup(gridMsrApp, viewMsrApp, navBarGroupMsrApp);

            new ContextMenuHelper()
                .CreateContextMenuByNavGroup(gridBilling, viewBilling, navBarGroupBilling);
        }

        /// <summary>
        /// Uses CurrentMouseEventArgs, so it must be set before this call. The menu opens only when
        /// the mouse is over a link, and it is placed at that link's right edge, converted to
        /// screen coordinates.
        /// </summary>
        private void CreateContextMenuToSelectLines()
        {
            NavBarControl navControl = navBarControlBillCalc;
            NavBarHitInfo hitInfo = navControl.CalcHitInfo(CurrentMouseEventArgs.Location);

            if (hitInfo.InLink)
            {
                NavLinkInfoArgs info = navControl.GetViewInfo().GetLinkInfo(hitInfo.Link);
                Point point = new Point(info.Bounds.Right, info.Bounds.Y);
                point = navControl.PointToScreen(point);

                ContextMenuStrip menu = new ContextMenuStrip();
                // Disposal is queued with BeginInvoke so the menu is not disposed while its Closed
                // event is still being handled. Each call creates a new menu.
                menu.Closed += (sender, e) => BeginInvoke(new Action(menu.Dispose));

                menu.Items.Add(CreateItemsToSelectItems());
                menu.Items.Add(CreateItemsToSelectSaleReports());

                menu.Show(point.X, point.Y);
            }
        }

        /// <summary>
        /// Submenu offering the same two choices as the nav bar popup: items for billing, and
        /// sales-report items.
        /// </summary>
        private ToolStripMenuItem CreateItemsToSelect(string caption, Image image)
        {
            ToolStripMenuItem itemToSelect = new ToolStripMenuItem(caption, image);
            itemToSelect.DropDownItems.Add(CreateItemsToSelectItems());
            itemToSelect.DropDownItems.Add(CreateItemsToSelectSaleReports());

            return itemToSelect;
        }

        private ToolStripMenuItem CreateItemsToSelectItems()
        {
            return new ToolStripMenuItem("Itens para faturamento".i18n(), Properties.Resources.SelectAll2_16x16, CheckLinesFromContractsSelecteds);
        }

        private ToolStripMenuItem CreateItemsToSelectSaleReports()
        {
            return new ToolStripMenuItem("Itens para faturamento (Inf. de Venda)".i18n(), Properties.Resources.SelectPivotTable_16x16, CheckLinesFromContractsSelectedsAndTypeReport);
        }
        #endregion
        #region Checkbox Usar Datas [Doc. de Referência]
        private void EnableDatesForMarketingDoc()
        {
            // Both document and tax dates are editable only while the use-dates checkbox is
            // checked.
            dtCalculationDocDate.Enabled = dtCalculationTaxDate.Enabled = chkUseDatesFromBillCalc.Checked;
        }
        #endregion
        #region Split Container
        private void SetSplitContainerFilterAllowCollap()
        {
            // Each call flips the collapsed state.
            spliContainerFilterAllow.Collapsed = !spliContainerFilterAllow.Collapsed;
        }
        #endregion
        #region Regras
        /// <summary>
        /// These tests read tabControlBillingCalc. SetVisibleTabPage works on tabControlSummary,
        /// which is a separate control.
        /// </summary>
        private bool IsTabPageAllowDoc() => tabPgeAllowDocs.Equals(tabControlBillingCalc.SelectedTabPage);
        private bool IsTabPageMsrWaitingAllowSalesReport() => tabPageMsrWaitingAllowSalesReport.Equals(tabControlBillingCalc.SelectedTabPage);
        private bool IsTabPageMsrApp() => tabPageMsrApp.Equals(tabControlBillingCalc.SelectedTabPage);
        private bool IsTabPageBilling() => tabPageBilling.Equals(tabControlBillingCalc.SelectedTabPage);
        #endregion
        #region Validações
        /// <summary>
        /// With no selected row in the given view, it shows a short warning and returns false
        /// without asking. Otherwise it returns the user's answer. This checks only grid rows, not
        /// Sel flags.
        /// </summary>
        private bool ExecuteProcess(string userConfirmMsg, string exMessage, GridView view)
        {
            if (decimal.Zero.Equals(view.GetSelectedRows().Count()))
            {
                SetTextOnStatusBar(exMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                return false;
            }

            return FormHelper.UserConfirm(this, userConfirmMsg);
        }

        private bool ExistBillCalcSelected(string exMessage)
        {
            // Looks across all contracts, not only the selected ones.
            bool exist = _billCalculations.Any(c => c.Sel);

            if (!exist)
                SetTextOnStatusBar(exMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);

            return exist;
        }
        #endregion
        #region Marcar itens de acordo com a seleção dos contrátos
        /// <summary>
        /// Marks, in every selected contract row, the items whose type matches calcType. It only
        /// sets Sel to true and never clears it. It then mirrors the marks onto the line grid and
        /// refreshes the selected totals.
        /// </summary>
        private void CheckLinesFromContractsSelecteds(CalculationTypeEnum calcType)
        {
            List<DataRowView> rowsSelecteds = GetSelectedList<DataRowView>(viewContract);

            foreach (DataRowView rowView in rowsSelecteds)
            {
                DataRow row = rowView.Row;
                int contractId = row.Field<int>(Contract.FieldsName.Id);

                List<BillingCalculation> billCalculaions = GetBillCalculationsByCalcType(contractId, _billCalculations, calcType);

                foreach (BillingCalculation billCalc in billCalculaions)
                    billCalc.Sel = true;
            }

            CheckItemsFromContractSelected(calcType);
            FillTxtSelectionTotal(viewContract);
        }

        /// <summary>
        /// Returns unless the focused contract row is selected. Rows are walked by index up to the
        /// number of items of that contract, and the walk stops at the first row that is not a
        /// BillingCalculation.
        /// </summary>
        private void CheckItemsFromContractSelected(CalculationTypeEnum calcType)
        {
            if (!viewContract.IsRowSelected(viewContract.FocusedRowHandle))
                return;

            int contractId = GetSelectedContractIdByViewLine(false);
            var billCalculations = GetBillCalculationsBySelectedContractId();

            for (int i = 0; i < billCalculations.Count; i++)
            {
                if (viewLine.GetRow(i) is not BillingCalculation billCalc)
                    return;

                if (billCalc.Sel)
                {
                    // Setting and clearing NotChangeSelect around SelectRow stops
                    // SetBillingCalculationSel from reacting to this selection made in code.
                    NotChangeSelect = true;
                    viewLine.SelectRow(i);
                    NotChangeSelect = false;
                }
            }
        }

        /// <summary>
        /// Report picks the items based on sales reports. Any other type picks all the
        /// remaining items of the contract.
        /// </summary>
        private List<BillingCalculation> GetBillCalculationsByCalcType(int contractId, List<BillingCalculation> billCalculations, CalculationTypeEnum calcType)
        {
            // Example: contract 5 has three items, one of report type. Report returns that one
            // item, and any other type returns the other two.
            if (CalculationTypeEnum.Report.Equals(calcType))
                return billCalculations.Where(c => contractId.Equals(c.ContractId) && c.IsCalculationTypeReport())
                                       .ToList();

            return billCalculations.Where(c => contractId.Equals(c.ContractId) && !c.IsCalculationTypeReport())
                                   .ToList();
        }

        private List<BillingCalculation> GetBillCalculationsBySelectedContractId()
        {
            int contractId = GetSelectedContractIdByViewLine(false);

            return _billCalculations.Where(c => c.ContractId.Equals(contractId))
                                    .ToList();
        }

        /// <summary>
        /// Gathers marked items, contract by contract, in the order of the selected contract rows.
        /// Marked items of unselected contracts are left out.
        /// </summary>
        private List<BillingCalculation> GetBillCalculationsSelectedsByContract()
        {
            List<DataRowView> rowsSelecteds = GetSelectedList<DataRowView>(viewContract);
            List<BillingCalculation> billCalculations = new List<BillingCalculation>();

            foreach (DataRowView rowView in rowsSelecteds)
            {
                DataRow row = rowView.Row;
                int contractId = row.Field<int>(Contract.FieldsName.Id);

                var billCalcs = _billCalculations.Where(c => contractId.Equals(c.ContractId) && c.Sel)
                                                 .ToList();

                billCalculations.AddRange(billCalcs);
            }

            return billCalculations;
        }
        #endregion
        #region Processamento Do Job
        /// <summary>
        /// Checks run in this order: search done, contract rows selected and confirmed, at least
        /// one marked item. It then collects filters, parameters and marked items, and sends them
        /// as a simple release with AllowGroup false. Finally it shows the duration, reloads the
        /// contract grid and reports service exceptions.
        /// </summary>
        private void AllowBill()
        {
            if (!IsSearchLastControlClicked)
            {
                SetTextOnStatusBar("Necessário a realização da pesquisa antes da liberação/faturamento".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                return;
            }

            if (!ExecuteProcess("Deseja liberar os itens selecionados?".i18n(), "Selecione os contratos e itens que deseja liberar.".i18n(), viewContract))
                return;

            if (!ExistBillCalcSelected("Selecione os itens que deseja liberar.".i18n()))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var guaranteedIds = GetGuaranteedFilters();
            var billCalcParams = GetBillCalcParams();
            var billCalcs      = GetBillCalculationsSelectedsByContract();
            // Server time is stamped right before the service call.
            DurationOfProcess  = DataBaseAdapter.GetServerDate();

            billCalcParams.AllowGroup = false;

            _billCalcServ.AllowBillingGroupOrSimple(billCalcs, billCalcParams, guaranteedIds);

            SetTextDurationOfProcess(MessageDurationToAllow);
            // Reloading the contract grid shows the result of the release.
            FillGridContract();
            CreateNotificationExceptionIfNecessary(_billCalcServ);
        }

        /// <summary>
        /// Same sequence as AllowBill, with grouped-release messages and AllowGroup set to true.
        /// </summary>
        private void AllowBillGroup()
        {
            if (!IsSearchLastControlClicked)
            {
                SetTextOnStatusBar("Necessário a realização da pesquisa antes da liberação/faturamento".i18n(), BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Warning);
                return;
            }

            if (!ExecuteProcess("Deseja liberar agrupado os itens selecionados?".i18n(), "Selecione os contratos e itens que deseja liberar agrupado.".i18n(), viewContract))
                return;

            if (!ExistBillCalcSelected("Selecione os itens que deseja liberar agrupado.".i18n()))
                return;

            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            var guaranteedIds = GetGuaranteedFilters();
            var billCalcParams = GetBillCalcParams();
            var billCalcs = GetBillCalculationsSelectedsByContract();
            DurationOfProcess = DataBaseAdapter.GetServerDate();

            billCalcParams.AllowGroup = true;

            _billCalcServ.AllowBillingGroupOrSimple(billCalcs, billCalcParams, guaranteedIds);

            SetTextDurationOfProcess(MessageDurationToAllow);
            FillGridContract();
            CreateNotificationExceptionIfNecessary(_billCalcServ);
        }
        #endregion
    }
}
