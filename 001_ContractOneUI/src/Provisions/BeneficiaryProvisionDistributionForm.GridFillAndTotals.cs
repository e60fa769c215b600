/*
 * Runs the search behind a provision distribution form and keeps its grids and totals in step. The
 * selected tab decides what a search loads. On the contract tab, filters from the header controls
 * load contracts. Each contract's installment provisions go into the shared
 * _installmentsProvisions list with their distributions worked out, and rows feed a line grid for
 * the focused contract and a distribution grid for the selected installment. The Sel flag on each
 * installment is the selection state shared by the grids and totals, and NotChangeSelect is raised
 * while the code reselects rows. GetFilters resets _provisionParam, so a search must run before
 * GetProvisionParamsDocDates.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Provisions;
using ContractOne.DI.Provisions.BeneficiaryProvisionDistributions.BeneficiaryDistributions;
using ContractOne.DI.Provisions.ContractProvisions;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.UI.FormHelpers;
using ContractOne.UI.Helpers;
using Obberel.DI;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers.Extentions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace ContractOne.UI.Provisions
{
    public partial class BeneficiaryProvisionDistributionForm : Obberel.UI.Form
    {
        /// <summary>
        /// In month/year mode the start date is moved to the first day of its month. Otherwise only
        /// the time is set to the first hour. An edit value equal to DateTime.MinValue passes
        /// through unchanged as "no start date".
        /// </summary>
        private DateTime GetStartDateFilter()
        {

            if (IsPatternMonthYearValid)
                return DateTime.MinValue.Equals(txtStartDate.EditValue) ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().FirstDayOfMonth().FirstHour();

            return DateTime.MinValue.Equals(txtStartDate.EditValue) ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().FirstHour();
        }

        /// <summary>
        /// In month/year mode the end bound also comes from txtStartDate, as the last day and last
        /// hour of that month, so a start of 15 March gives the end of 31 March. Otherwise
        /// txtEndDate is used as entered, set to its last hour.
        /// </summary>
        private DateTime GetEndDateFilter()
        {
            if (IsPatternMonthYearValid)
                return DateTime.MinValue.Equals(txtStartDate.EditValue) ? DateTime.MinValue : txtStartDate.EditValue.To<DateTime>().LastDayOfMonth().LastHour();

            return DateTime.MinValue.Equals(txtEndDate.EditValue) ? DateTime.MinValue : txtEndDate.EditValue.To<DateTime>().LastHour();
        }

        /// <summary>
        /// The date column to filter on comes from the DateType chosen in cboDate, turned into a
        /// column name with ColumnName().
        /// </summary>
        private IProvisionFilter GetFilters()
        {
            IProvisionFilter filter = new ProvisionFilter();
            var startDate = GetStartDateFilter();
            var endDate = GetEndDateFilter();
            filter.CompanyDb = Program.GetCompanyDb();
            filter.BplId = txtBplId.EditValue.To<int>();
            filter.CardCode = txtCardCode.Text;
            filter.ProjectId = txtProjectId.Text;
            filter.PaymentMethodCode = txtPaymentMethodCode.Text;
            filter.ContractId = txtContractId.EditValue.To<int>();
            filter.ClassificationId = txtClassificationId.EditValue.To<int>();
            filter.StartDate = startDate;
            filter.EndDate = endDate;
            filter.DateType = ((DateType)cboDate.Selected.Value).ColumnName();
            // Building the filter also rebuilds _provisionParam from the same date bounds, which
            // is what lets GetProvisionParamsDocDates run afterwards.
            SetProvisionParams();
            return filter;
        }

        /// <summary>
        /// Narrows the search to one installment's contract line and provision type. It reuses the
        /// provision filter's date range as the effective-date range.
        /// </summary>
        private IBeneficiaryProvisionDistributionFilter GetDistributionFilters(IProvisionFilter provisionFilter, InstallmentProvision installmentProvision)
        {
            IBeneficiaryProvisionDistributionFilter filter = new BeneficiaryProvisionDistributionFilter();
            filter.ContractLineId = installmentProvision.ContractLineId;
            filter.ContractId = installmentProvision.ContractId;
            filter.ClassificationProvisionTypeEnum = installmentProvision.ClassificationProvisionTypeEnum;
            // The company database here comes from the connection parameters, not from
            // Program.GetCompanyDb as in GetFilters.
            filter.CompanyDb = Connection.Instance.ConnectionParameter.CompanyDb;
            filter.EffDateInitial = provisionFilter.StartDate;
            filter.EffDateFinal = provisionFilter.EndDate;
            return filter;
        }
        /// <summary>
        /// Replaces any earlier parameter object, so document dates set by
        /// GetProvisionParamsDocDates do not survive a new search.
        /// </summary>
        private IProvisionParam SetProvisionParams()
        {
            _provisionParam = new ProvisionParam();
            _provisionParam.StartDate = GetStartDateFilter();
            _provisionParam.EndDate = GetEndDateFilter();
            return _provisionParam;
        }

        /// <summary>
        /// Adds the document dates and options from the calculation controls to the parameters
        /// built at the last search.
        /// </summary>
        private IProvisionParam GetProvisionParamsDocDates()
        {
            // A null _provisionParam means no search has run yet since the form opened.
            if (_provisionParam == null)
                throw new Exception("Necessário realizar pesquisa".i18n());
            _provisionParam.UseDatesFromProvision = chkUseDatesFromBillCalc.Checked;
            _provisionParam.ProvisionDocDate = dtCalculationDocDate.DateTime;
            _provisionParam.ProvisionTaxDate = dtCalculationTaxDate.DateTime;
            // The server date is read from the database on each call, not cached.
            _provisionParam.ServerDate = _dataBaseHelperRepository.GetServerDate();
            _provisionParam.CompanyDb = Program.GetCompanyDb();
            return _provisionParam;
        }

        /// <summary>
        /// Reads the contract id from the focused contract row. With no focused row it throws if
        /// showException is true and returns 0 otherwise.
        /// </summary>
        private int GetSelectedContractIdByViewLine(bool showException = false)
        {
            var row = viewContract.GetFocusedDataRow();
            if (row == null && showException)
                throw new Exception("Por favor, selecione um contrato.".i18n());
            if (row == null) return 0;
            return row.Field<int>(Contract.FieldsName.Id);
        }

        /// <summary>
        /// Loads the contract tab. It fetches contracts for the current user and company, loads
        /// their installments and distributions, binds the contracts, then fills the line grid and
        /// the distribution grid.
        /// </summary>
        private void FillGridContract()
        {
            var companyDb = Program.GetCompanyDb();
            var userName = Program.GetUserName();
            var filter = GetFilters();
            // The filter from GetFilters is then passed to FillInstallmentProvisions, which
            // overwrites its ContractId for each contract.
            var contractsToBeneficiaryProvision = _contractService.GetContractsToBeneficiaryProvision(filter, userName, companyDb, _dimensionService);
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            // Installments must be loaded before the table is bound, because rows with no lines
            // may be removed from the DataTable here.
            FillInstallmentProvisions(contractsToBeneficiaryProvision, filter);
            gridContract.DataSource = contractsToBeneficiaryProvision;
            viewContract.BestFitColumns();
            FillGridStructure();
            FillTxtTotal(viewContract);
            // Any notifications gathered by the two services during loading are raised after the
            // grids are filled.
            CreateNotificationExceptionIfNecessary(_distServ, _distCalcServ, false);
        }

        /// <summary>
        /// Rebuilds _installmentsProvisions from scratch for the given contract rows. It first
        /// checks the date range, then checks each contract's classification and numbering setting
        /// and fetches its installments.
        /// </summary>
        private void FillInstallmentProvisions(DataTable contracts, IProvisionFilter filters)
        {
            var showOnlyContractsWithLine = chkShowOnlyContractsWithLine.Checked;
            var rowInvalid = new List<System.Data.DataRow>();
            // The list and both services' notifications are cleared so that results and messages
            // from a previous search do not carry over.
            _installmentsProvisions.Clear();
            _distServ.ClearAllNotifications();
            _distCalcServ.ClearAllNotifications();
            _distServ.ValidDates(filters.StartDate, filters.EndDate);
            foreach (System.Data.DataRow row in contracts.Rows)
            {
                var dRow = new ContractOne.DI.Helpers.DataTableFunctions.DataRowHelper(row);
                var contractId = row.Field<int>(Contract.FieldsName.Id);
                var classificationProvisionTypeEnum = (ClassificationProvisionTypeEnum)dRow.GetValue<int>(Classification.FieldsName.ClassificationProvisionType);
                var idUseMarketingDocNumbering = dRow.GetValue<bool>(Classification.FieldsName.UseMarketingDocNumbering);
                _distServ.ValidClassificationProvision(classificationProvisionTypeEnum, contractId);
                _distServ.ValidUseMarketingDocNumbering(idUseMarketingDocNumbering, contractId);
                // The shared filter is narrowed to one contract per pass, so after the loop it
                // holds the last contract's id.
                filters.ContractId = contractId;
                var installmentsProvision = _distServ.GetInstallmentProvisions(filters);
                _installmentsProvisions.AddRange(installmentsProvision);
                // With the "only contracts with lines" option on, a contract with no installments
                // is marked for removal rather than removed at once.
                if (showOnlyContractsWithLine && !installmentsProvision.Any())
                    rowInvalid.Add(row);
                
                foreach (var installmentProvision in installmentsProvision)
                {
                    FillDistributions(installmentProvision, filters);
                }
            }
            // Rows are removed only after the foreach ends, since removing rows from
            // contracts.Rows while looping over it would throw.
            rowInvalid.ForEach(row => contracts.Rows.Remove(row));
        }

        /// <summary>
        /// Appends the installment's distributions to whatever its Distributions list already
        /// holds. The calculation service then works out the distribution values for that
        /// installment.
        /// </summary>
        private void FillDistributions(InstallmentProvision installmentProvision, IProvisionFilter filters)
        {
            IBeneficiaryProvisionDistributionFilter distFilters = GetDistributionFilters(filters, installmentProvision);
            var contractDistributions = _distServ.GetDistributions(distFilters);
            installmentProvision.Distributions.AddRange(contractDistributions);

            _distCalcServ.CalcDistributionValue(installmentProvision);
        }

        /// <summary>
        /// Binds the installments of the focused contract to the line grid and restores grid
        /// selection from each installment's Sel flag. It then updates line totals and the
        /// distribution grid.
        /// </summary>
        private void FillGridStructure()
        {
            var installmentProvision = GetInstallmentsProvisionBySelectedContractId();
            gridLine.DataSource = installmentProvision;
            // Grid row index i is assumed to match list index i, and the loop stops at the first
            // index the view cannot return as an InstallmentProvision.
            for (int i = 0; i < installmentProvision.Count; i++)
            {
                var row = viewLine.GetRow(i) as InstallmentProvision;

                if (row == null)
                    break;

                if (row.Sel)
                {
                    // NotChangeSelect is raised around SelectRow so that SetBillingCalculationSel
                    // does not treat this restoring as a user change to Sel.
                    NotChangeSelect = true;
                    viewLine.SelectRow(i);
                    NotChangeSelect = false;
                }
            }
            viewLine.BestFitColumns();
            viewLine.ExpandAllGroups();
            FillTxtTotal(viewLine);
            // The distribution grid follows whichever installment is now selected in the line
            // grid.
            FillGridDistribution();
        }

        /// <summary>
        /// Clears the distribution grid first, so it stays empty when no installment is selected.
        /// </summary>
        private void FillGridDistribution()
        {
            gridDist.DataSource = null;

            var installmentProvision = viewLine.GetSelected<InstallmentProvision>();

            if (installmentProvision == null)
                return;

            gridDist.DataSource = installmentProvision.Distributions;
            viewDist.BestFitColumns();
            viewDist.ExpandAllGroups();
        }

        /// <summary>
        /// The order and invoice tabs load through their own services with the same filters. They
        /// also receive the raw cboDate value as a string, not the column name used in GetFilters.
        /// </summary>
        private void FillGridOrder()
        {
            var filters = GetFilters();
            var list = _beneficiaryProvisionOrderService.GetProvisionOrders(filters, cboDate.Selected.Value.To<string>());

            gridOrder.DataSource = list;

            viewOrder.BestFitColumns();

            viewOrder.ExpandAllGroups();
        }

        private void FillGridInvoice()
        {
            var filters = GetFilters();
            var list = _beneficiaryProvisionInvoiceService.GetProvisionInvoices(filters, cboDate.Selected.Value.To<string>());

            gridInvoice.DataSource = list;

            viewInvoice.BestFitColumns();

            viewInvoice.ExpandAllGroups();
        }

        /// <summary>
        /// Loads only the grid for the active tab. Any other tab leaves the grids untouched but
        /// still sets IsSearchLastControlClicked.
        /// </summary>
        private void FillGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (IsTabPageAllowDoc())
            {
                FillGridContract();

                // FillGridContract has already written contract totals, and this call then
                // refreshes the line-level totals.
                FillTxtTotal(viewLine);
            }
            else if (IsTabPageOrder())
            {
                FillGridOrder();

                FillTxtTotal(viewOrder);
            }
            else if (IsTabPageInvoice())
            {
                FillGridInvoice();

                FillTxtTotal(viewInvoice);
            }

            IsSearchLastControlClicked = true;
        }

        /// <summary>
        /// Line-grid totals go to the separate line total boxes. The contract total is summed from
        /// the loaded installments, and order and invoice totals go through the service.
        /// </summary>
        private void FillTxtTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtTotal(view);
                return;
            }

            // The contract grid is bound to a DataTable, not to IDocumentTotalToAllow items, so
            // its total is built from _installmentsProvisions instead of GetTotal.
            var total = viewContract.Equals(view) ? GetContractsTotal() : GetTotal(view);
            txtTotal.EditValue = total;
            FillTxtSelectionTotal(view);
        }

        private void FillLineTxtTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            txtLineTotal.EditValue = GetTotal(view);
            FillLineTxtSelectionTotal(view);
        }

        /// <summary>
        /// A change in the line grid updates both the line selected total and the contract-level
        /// selected total, because both depend on the installments' Sel flags.
        /// </summary>
        private void FillTxtSelectionTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtSelectionTotal(view);
                txtSelectedTotal.EditValue = GetContractsSelectedTotal();
            }
            else
            {
                var selectedTotal = viewContract.Equals(view) ? GetContractsSelectedTotal() : GetSelectedTotal(view);
                txtSelectedTotal.EditValue = selectedTotal;
            }
        }

        private void FillLineTxtSelectionTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var selectedTotal = GetSelectedTotal(view);
            txtLineSelectedTotal.EditValue = selectedTotal;
        }

        /// <summary>
        /// A view with no data source counts as an empty list. A bound source is read as
        /// IDocumentTotalToAllow items and totalled after discount by the service.
        /// </summary>
        private decimal GetTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            IEnumerable<IDocumentTotalToAllow> list = view.DataSource != null
                ? view.DataSource as IEnumerable<IDocumentTotalToAllow>
                : new List<IDocumentTotalToAllow>();

            return _distServ.GetDocTotalAfterDiscount(list);
        }

        private decimal GetSelectedTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var list = view.GetSelectedList<IDocumentTotalToAllow>();
            return _distServ.GetDocTotalAfterDiscount(list);
        }

        /// <summary>
        /// Sums DocTotal over the given installments without the discount logic used by GetTotal,
        /// and returns 0 for an empty sequence.
        /// </summary>
        public decimal GetDocumentsTotal(IEnumerable<InstallmentProvision> listDocumentToCalcTotal)
        {
            var sum = listDocumentToCalcTotal.Sum(c => c.DocTotal);
            return sum;
        }

        /// <summary>
        /// Adds up DocTotal of every loaded installment whose contract is still in the bound table.
        /// Contracts removed by the "only with lines" option add nothing, and a missing table gives
        /// 0.
        /// </summary>
        private decimal GetContractsTotal()
        {
            decimal total = 0;
            var contractTable = gridContract.DataSource as DataTable;
            if (contractTable == null)
                return 0;

            foreach (DataRow contract in contractTable.Rows)
            {
                var contractId = contract.Field<int>(Contract.FieldsName.Id);
                var sum = _installmentsProvisions.Where(c => contractId.Equals(c.ContractId))
                    .Sum(c => c.DocTotal);
                total += sum;
            }
            return total;
        }

        /// <summary>
        /// Only installments with Sel set count. For selected contracts 7 and 9 with installments
        /// of 100 (Sel), 50 (not Sel) and 30 (Sel), the result is 130.
        /// </summary>
        private decimal GetContractsSelectedTotal()
        {
            decimal total = 0;
            var listDataRow = viewContract.GetSelectedList<DataRowView>();
            foreach (var row in listDataRow)
            {
                var contract = row.Row;
                var contractId = contract.Field<int>(Contract.FieldsName.Id);
                var sum = _installmentsProvisions.Where(c => (contractId.Equals(c.ContractId) && c.Sel))
                    .Sum(c => c.DocTotal);
                total += sum;
            }
            return total;
        }

        /// <summary>
        /// Reacts only to selection changes in the line grid. It copies the focused row's selected
        /// state into its Sel flag and then syncs the whole contract when all or none of its rows
        /// are selected.
        /// </summary>
        private void SetBillingCalculationSel(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (!viewLine.Equals(view))
                return;

            // While NotChangeSelect is true the selection is being restored from Sel, so writing
            // back to Sel is skipped.
            if (NotChangeSelect == false)
            {
                var isSelect = view.IsRowSelected(view.FocusedRowHandle);
                var selected = view.GetSelected<InstallmentProvision>();
                selected.Sel = isSelect;
                SelecteOrUnselectAll(view, selected.ContractId);
            }
        }

        /// <summary>
        /// Acts only at the extremes. With 3 rows and 3 selected, every installment of the contract
        /// gets Sel true, and with 0 selected every one gets false. With 2 of 3 selected nothing is
        /// changed.
        /// </summary>
        private void SelecteOrUnselectAll(DevExpress.XtraGrid.Views.Grid.GridView view, int contractId)
        {
            if (view.RowCount.Equals(view.SelectedRowsCount) || (decimal.Zero.Equals(view.SelectedRowsCount)))
            {
                var selectAll = view.RowCount.Equals(view.SelectedRowsCount);
                var list = _installmentsProvisions.Where(c => contractId.Equals(c.ContractId))
                    .ToList();

                list.ForEach(c =>
                {
                    c.Sel = selectAll;
                });
            }
        }

        private DevExpress.XtraGrid.Views.Grid.GridView GetSelectedViewByTabControlBillingCalc()
        {
            if (IsTabPageAllowDoc()) return viewLine;
            if (IsTabPageOrder()) return viewOrder;
            if (IsTabPageInvoice()) return viewInvoice;
            return viewLine;
        }

        /// <summary>
        /// Returns the focused cell value of the grid for the current tab as an int. It throws when
        /// nothing is focused, and any tab other than order or invoice uses the line grid.
        /// </summary>
        private int GetSelectedContractIdByTabControlBillingCalc()
        {
            var view = GetSelectedViewByTabControlBillingCalc();
            var row = view.GetFocusedValue();

            if (row == null)
                throw new Exception("Contrato não encontrado".i18n());

            return row.To<int>();
        }

        private int GetSelectedCondMsrIdByTabControlBillingCalc()
        {
            var view = GetSelectedViewByTabControlBillingCalc();
            var row = view.GetFocusedValue();

            if (row == null)
                throw new Exception("Registro não encontrado".i18n());

            return row.To<int>();
        }

        /// <summary>
        /// Returns false and shows exMessage on the status bar when the view has no selected rows.
        /// Otherwise it asks the user to confirm and returns that answer.
        /// </summary>
        private bool ExecuteProcess(string userConfirmMsg, string exMessage, DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (decimal.Zero.Equals(view.GetSelectedRows().Count()))
            {
                SetTextOnStatusBar(exMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);
                return false;
            }
            return FormHelper.UserConfirm(this, userConfirmMsg);
        }

        /// <summary>
        /// Checks the Sel flags across all loaded contracts, not just the focused one.
        /// </summary>
        private bool ExistBillCalcSelected(string exMessage)
        {
            var any = _installmentsProvisions.Any(c => c.Sel);
            if (!any)
                SetTextOnStatusBar(exMessage, BoMessageTime.bmt_Short, BoStatusBarMessageType.smt_Error);

            return any;
        }

        /// <summary>
        /// Sets Sel on every installment of each selected contract row. It then reselects those
        /// lines in the line grid and refreshes the selected totals.
        /// </summary>
        private void CheckAllLinesFromContractsSelecteds()
        {
            var listDataRow = viewContract.GetSelectedList<DataRowView>();
            foreach (var row in listDataRow)
            {
                var contract = row.Row;
                var contractId = contract.Field<int>(Contract.FieldsName.Id);
                var installmentsProvision = _installmentsProvisions.Where(c => contractId.Equals(c.ContractId))
                    .ToList();
                foreach (var installmentprovision in installmentsProvision)
                    installmentprovision.Sel = true;
            }
            CheckItemsFromContractSelected();
            FillTxtSelectionTotal(viewContract);
        }

        /// <summary>
        /// Goes through GetInstallmentProvisionsByCalcType, which here filters by contract id
        /// alone, so it marks the same installments as CheckAllLinesFromContractsSelecteds.
        /// </summary>
        private void CheckLinesFromContractsSelecteds()
        {
            var listDataRow = viewContract.GetSelectedList<DataRowView>();
            foreach (var row in listDataRow)
            {
                var contract = row.Row;
                var contractId = contract.Field<int>(Contract.FieldsName.Id);

                var linesFromContract = GetInstallmentProvisionsByCalcType(contractId, _installmentsProvisions);
                foreach (var installmentProvision in linesFromContract)
                    installmentProvision.Sel = true;
            }
            CheckItemsFromContractSelected();
            FillTxtSelectionTotal(viewContract);
        }

        /// <summary>
        /// Reselects line-grid rows whose installments have Sel set, under the NotChangeSelect
        /// guard. It assumes the line grid shows the focused contract's installments in list order.
        /// </summary>
        private void CheckItemsFromContractSelected()
        {
            // Nothing is reselected when the focused contract row is not itself selected.
            if (!viewContract.IsRowSelected(viewContract.FocusedRowHandle))
                return;

            var installmentProvision = GetInstallmentsProvisionBySelectedContractId();
            for (int i = 0; i < installmentProvision.Count; i++)
            {
                var row = viewLine.GetRow(i) as InstallmentProvision;
                if (row == null)
                    return;

                if (row.Sel)
                {
                    NotChangeSelect = true;
                    viewLine.SelectRow(i);
                    NotChangeSelect = false;
                }
            }
        }

        private List<InstallmentProvision> GetInstallmentProvisionsByCalcType(int contractId,
            List<InstallmentProvision> installmentProvision)
        {
            return installmentProvision.Where(c => contractId.Equals(c.ContractId)).ToList();
        }

        /// <summary>
        /// Despite the name, the contract id comes from the focused row of the contract grid.
        /// </summary>
        private List<InstallmentProvision> GetInstallmentsProvisionBySelectedContractId()
        {
            // With no focused contract the id is 0, so only installments whose ContractId is 0 are
            // returned.
            var contractId = GetSelectedContractIdByViewLine(false);
            var installmentsProvision = _installmentsProvisions.Where(c => c.ContractId.Equals(contractId))
                .ToList();
            return installmentsProvision;
        }
    }
}
