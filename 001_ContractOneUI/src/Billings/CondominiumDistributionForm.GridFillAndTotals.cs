/*
 * Loads the form's grids from the filter controls and keeps its total boxes in step with them.
 * FillGrid picks one path by the active tab. On the allowance tab, FillGridContract binds
 * contracts and FillBillCalculations rebuilds the shared _billCalculations list, attaching
 * condominium distributions to each calculation. FillGridStructure then binds the selected
 * contract's lines, which drives the summary and distribution grids. Filters are rebuilt from the
 * controls on every query, and the measurement tabs use their own query objects, with partial
 * distributions collected into _distributionsPartial.
 */
using ContractOne.Common.Localizations;
using System.Data;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using ContractOne.UI.Billings;
using Obberel.UI.Helpers.Extentions;
using System.Linq;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.UI.Helpers;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts;
using Exception = System.Exception;
using ContractOne.Common.Extentions;
using Obberel.Framework.Exceptions;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumDistributions;
using ContractOne.DI.Contracts.Measurements;
using Obberel.Framework;
using Cursors = System.Windows.Forms.Cursors;

namespace ContractOne.UI.Billings
{
    public partial class CondominiumDistributionForm : Obberel.UI.Form
    {
        /// <summary>
        /// Resets every contract-related editor to an empty string in one chained assignment,
        /// unticks the option to use the calculation's dates, and restores the default date
        /// parameters.
        /// </summary>
        private void CleanContractParams()
        {
            txtBplId.EditValue =
            txtBtnBplName.EditValue =
            txtCardCode.EditValue =
            txtBtnCardCode.EditValue =
            txtProjectId.EditValue =
            txtBtnProjectId.EditValue =
            txtRepresentativeCode.EditValue =
            txtRepresentativeName.EditValue =
            txtPaymentMethodCode.EditValue =
            txtBtnPaymentMethod.EditValue =
            txtContractId.EditValue =
            txtClassificationId.EditValue =
            txtClassificationDesc.EditValue =
            txtBtnContract.EditValue = string.Empty;
            chkUseDatesFromBillCalc.Checked = false;
            FillDateParamsDefault();
        }

        /// <summary>
        /// Each call flips the current state, so two calls restore the panel to how it was.
        /// </summary>
        private void ShowAllowInfo() => spliContainerAllowInfo.Collapsed = !spliContainerAllowInfo.Collapsed;

        private void ChangeSplitContainerOrientation() => spliContainer2.Horizontal = !spliContainer2.Horizontal;

        /// <summary>
        /// DateTime.MinValue in the editor passes through unchanged, in both modes. In month/year
        /// mode the date snaps to the first day of its month at the first hour, so 15 March becomes
        /// 1 March 00:00. Otherwise the chosen day is kept and only the time moves to the first
        /// hour.
        /// </summary>
        private DateTime GetStartDateFilter()
        {
            return IsPatternMonthYearValid ?
              DateTime.MinValue.Equals(txtStartDate.EditValue) ?
              System.DateTime.MinValue :
              txtStartDate.EditValue.To<DateTime>().FirstDayOfMonth().FirstHour() :
              DateTime.MinValue.Equals(txtStartDate.EditValue) ?
              System.DateTime.MinValue :
              txtStartDate.EditValue.To<DateTime>().FirstHour();
        }

        /// <summary>
        /// In month/year mode the end is taken from txtStartDate, not txtEndDate, which limits the
        /// window to one month: 15 March gives 31 March at the last hour. The MinValue check in
        /// that branch also reads txtStartDate. Otherwise txtEndDate is used at its last hour.
        /// </summary>
        private DateTime GetEndDateFilter()
        {
            return IsPatternMonthYearValid ?
               DateTime.MinValue.Equals(txtStartDate.EditValue) ?
               System.DateTime.MinValue :
               txtStartDate.EditValue.To<DateTime>().LastDayOfMonth().LastHour() :
               DateTime.MinValue.Equals(txtEndDate.EditValue) ?
               System.DateTime.MinValue :
               txtEndDate.EditValue.To<DateTime>().LastHour();
        }

        private BillingFilters GetFilters()
        {
            var startDate = GetStartDateFilter();
            var endDate = GetEndDateFilter();
            var contractLineId = txtClassificationId.Text?.To<int>() ?? 0;

            // Arguments are positional. Contract type Customer, status Active and billing status
            // None are fixed here, whatever the screen shows. BplId is set separately in the
            // initializer.
            return new BillingFilters
            (
                0,
                txtCardCode.Text,
                txtContractId.EditValue.To<int>(),
                txtProjectId.Text,
                txtRepresentativeCode.Text,
                startDate,
                endDate,
                0,
                txtPaymentMethodCode.Text,
                0,
                0,
                BillingStatusEnum.None,
                ContractTypeEnum.Customer,
                ContractStatusEnum.Active,
                0,
                "",
                0,
                contractLineId
            )
            {
                BplId = txtBplId.EditValue.To<int>()
            };
        }

        /// <summary>
        /// GetFilters leaves DateType unset, so only filters built here carry the combo's date
        /// column. The result is also stored in CurrentBillingFilters for later use.
        /// </summary>
        private BillingFilters SetCurrentBillingFilters()
        {
            var billingFilters = GetFilters();
            billingFilters.DateType = ((DateType)cboDate.Selected.Value).ColumnName();
            CurrentBillingFilters = billingFilters;
            return billingFilters;
        }

        /// <summary>
        /// Uses the same date window as the billing filters, so guaranteed and billing queries
        /// cover the same period.
        /// </summary>
        private GuaranteedFilters GetGuaranteedFilters()
        {
            var startDate = GetStartDateFilter();
            var endDate = GetEndDateFilter();
            var billCalcDateType = ((DateType)cboDate.Selected.Value).ColumnName();

            return new GuaranteedFilters(startDate, endDate, billCalcDateType);
        }

        /// <summary>
        /// Reads the controls at call time, so the values reflect the screen when the call is made.
        /// </summary>
        private BillingCalcParams GetBillCalcParams()
        {
            var useDatesFromBillCalc = chkUseDatesFromBillCalc.Checked;
            var billCalcDocDate = dtCalculationDocDate.DateTime;
            var billCalcTaxDate = dtCalculationTaxDate.DateTime;

            return new BillingCalcParams(useDatesFromBillCalc, billCalcDocDate, billCalcTaxDate);
        }

        /// <summary>
        /// With no focused contract row, returns 0 by default. Passing true throws a localized
        /// message instead, for callers that cannot proceed without a contract.
        /// </summary>
        private int GetSelectedContractIdByViewLine(bool showException = false)
        {
            var selectedContrat = viewContract.GetFocusedDataRow();
            if (selectedContrat is null && showException)
                throw new Exception("Por favor, selecione um contrato.".i18n());

            return selectedContrat is null ?
                  0 :
                  selectedContrat.Field<int>(DI.Contracts.Contract.FieldsName.Id);
        }

        /// <summary>
        /// Order matters here. Contract totals come from _billCalculations, so FillTxtTotal must
        /// run after FillBillCalculations. FillGridStructure reads the contract selection of the
        /// grid just bound.
        /// </summary>
        private void FillGridContract()
        {
            var dbName = Program.GetCompanyDb();
            var userName = Program.GetUserName();
            var billingFilters = GetFilters();
            var contracts = _billCalcQuery.GetContracts(billingFilters, userName, dbName, ContractTypeEnum.Customer, ClassificationTypeEnum.Condominium, _dimensionService);

            gridContract.DataSource = contracts;
            viewContract.BestFitColumns();
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            FillBillCalculations(contracts);
            FillGridStructure();
            FillTxtTotal(viewContract);
            CreateNotificationExceptionIfNecessary(_billCalcQuery, _distQuery, _distCalcServ, false);
        }

        /// <summary>
        /// Clearing the list and notifications first stops a new search from adding to the results
        /// of the previous one.
        /// </summary>
        private void FillBillCalculations(DataTable contracts)
        {
            _billCalculations.Clear();
            _distQuery.ClearAllNotifications();
            var filters = SetCurrentBillingFilters();
            var billCalcExpressions = _billCalcExpressionServ.GetBillCalcExpression();

            foreach (DataRow row in contracts.Rows)
            {
                var contractId = row.Field<int>(DI.Contracts.Contract.FieldsName.Id);
                // One filters object is reused across iterations. Only ContractId changes per
                // contract; everything else comes from SetCurrentBillingFilters.
                filters.ContractId = contractId;

                var billCalculations = _billCalcQuery.GetBillCalculationViewModel(filters, billCalcExpressions);
                var validBillCalclations = _billCalcServ.GetValidBillCalcsToAllow(billCalculations);
                // Only calculations that pass GetValidBillCalcsToAllow enter the shared list used
                // for totals.
                _billCalculations.AddRange(validBillCalclations);

                // Distributions are filled for every condominium-classified calculation the query
                // returned, whether or not it passed the validity check above.
                var billCalculationsCond = billCalculations.Where(c => c.IsClassificationCondominium());
                foreach (var billCalc in billCalculationsCond)
                    FillCondominiumDistributions(billCalc);
            }
        }

        /// <summary>
        /// Builds the distribution filter from fresh billing filters for this calculation's
        /// contract line. It then overrides the contract, the validated provision type and, when
        /// the calculation comes from an extra cost, that document's id (otherwise 0).
        /// </summary>
        private void FillCondominiumDistributions(BillingCalculation billCalc)
        {
            var companyDb = Program.GetCompanyDb();
            var contractId = billCalc.ContractId;
            var classificationId = billCalc.ClassificationId;
            var classificationProvisionTypeEnum = _distQuery.GetAndValidClassificationProvisionType(contractId, classificationId);
            var billFilters = GetFilters();
            var distFilter = _distQuery.GetDistributionFilterByBillingFilters(billFilters, companyDb, billCalc.ContractLineId);
            distFilter.ContractId = contractId;
            distFilter.ClassificationProvisionTypeEnum = classificationProvisionTypeEnum;
            distFilter.ProductExtraCostId = billCalc.IsCondSourceExtraCost() ? billCalc.DocId : 0;

            var distributions = _distQuery.GetDistributions(distFilter);
            // AddRange appends to whatever Condominiums already holds.
            billCalc.Condominiums.AddRange(distributions);
            // Each distribution's calculation index is set before values are computed, because
            // CalcDistributionValue splits the document total using these indices.
            billCalc.Condominiums.ForEach(c => c.SetCalculationIndexBy());

            // The service's notifications are cleared before each calculation.
            _distCalcServ.ClearAllNotifications();
            _distCalcServ.CalcDistributionValue(billCalc.Condominiums, billCalc.DocTotalToAllow, false);
            // Overwritten on each call, so after FillBillCalculations the flag reflects only the
            // last condominium calculation processed.
            HasCalcIndexSumExceeded = _distCalcServ.HasCalcIndexSumExceeded;
        }

        /// <summary>
        /// Binds the selected contract's lines, then re-selects in the view each line whose Sel
        /// flag is set. The loop stops at the first index that yields no BillingCalculation.
        /// </summary>
        private void FillGridStructure()
        {
            var billCalculations = GetBillCalculationsBySelectedContractId();
            gridLine.DataSource = billCalculations;

            for (var i = 0; i < billCalculations.Count; i++)
            {
                var billCalc = viewLine.GetRow(i) as BillingCalculation;
                if (billCalc is null)
                    break;

                if (!billCalc.Sel)
                    continue;

                // The flag is raised only around each SelectRow call and is lowered again
                // immediately after.
                NotChangeSelect = true;
                viewLine.SelectRow(i);
                NotChangeSelect = false;
            }

            viewLine.BestFitColumns();
            viewLine.ExpandAllGroups();
            // Summaries and totals follow the rebinding and re-selection, so they reflect the
            // selected line.
            FillGridsSummary();
            FillTxtTotal(viewLine);
            FillGridDistribution();
        }

        /// <summary>
        /// All summary grids are emptied first. When no line is selected, or the billing type
        /// matches no case, they stay empty, and the tab page is switched only for the types
        /// handled.
        /// </summary>
        private void FillGridsSummary()
        {
            var billCalc = viewLine.GetSelected<BillingCalculation>();
            SetSummariesEmpty();

            if (billCalc is null)
                return;

            // The summary grids bind to a one-item list holding the selected calculation.
            var summaries = new List<BillingCalculation> { billCalc };
            switch (billCalc.BillingTypeEnum)
            {
                case BillingTypeEnum.Measurement:
                    gridMeasurement.DataSource = summaries;
                    viewMeasurement.BestFitColumns();
                    tabControlSummary.SelectedTabPage = tabPageMeasurement;
                    break;

                case BillingTypeEnum.Recurrence:
                case BillingTypeEnum.Installment:
                    gridInstallment.DataSource = summaries;
                    viewInstallment.BestFitColumns();
                    tabControlSummary.SelectedTabPage = tabPageInstallment;
                    break;

                case BillingTypeEnum.Calculation:
                    FillGridsSummaryCalculation(billCalc, summaries);
                    break;
            }

            FillGridDistribution();
            SetEditMemoAllowBillInfo(billCalc);
        }

        /// <summary>
        /// The checks are independent, not else-if. When more than one holds, each matching grid is
        /// bound and the last matching tab ends up selected.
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
                gridCalcSaleReport.DataSource = new List<BillingCalculation>() { billCalculation };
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
        /// Clearing the data source first means no selected line leaves the grid empty rather than
        /// showing the previous line's distributions.
        /// </summary>
        private void FillGridDistribution()
        {
            gridDist.DataSource = null;

            var billCalc = viewLine.GetSelected<BillingCalculation>();
            if (billCalc is null)
                return;

            // Binds the calculation's own Condominiums list, filled earlier by
            // FillCondominiumDistributions.
            gridDist.DataSource = billCalc.Condominiums;
            viewDist.BestFitColumns();
            viewDist.ExpandAllGroups();
        }

        private void FillGridDistributionPartial()
        {
            var distributions = GetDistributionsPartialByCondominiumMsrId();
            gridDistPartial.DataSource = distributions;
            viewDistPartial.BestFitColumns();
            viewDistPartial.ExpandAllGroups();
        }

        private void SetEditMemoAllowBillInfo(BillingCalculation billCalculation)
        {
            editMemoAllowInfo.Text = billCalculation.GetInfo();
        }

        /// <summary>
        /// Resets all seven summary grids and the info memo together, so no summary from a previous
        /// line survives.
        /// </summary>
        private void SetSummariesEmpty()
        {
            gridMeasurement.DataSource =
            gridInstallment.DataSource =
            gridCntLine.DataSource =
            gridExpense.DataSource =
            gridExpression.DataSource =
            gridCalcSaleReport.DataSource =
            gridExpApp.DataSource = null;
            editMemoAllowInfo.Text = string.Empty;
        }

        /// <summary>
        /// The product owners are added before binding, and the partial distributions are collected
        /// before the partial grid is filled, because FillGridDistributionPartial reads them.
        /// </summary>
        private void FillGridMsrPartialAllow()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            var filters = GetFilters();
            var msrPartials = _msrPartialQuery.GetMsrsPartialAllowedProvisionedToAllow(filters, cboDate.Selected.Value.To<string>());
            _msrPartialQuery.AddProductsOwners(msrPartials);
            gridMsrPartialAllow.DataSource = msrPartials;
            viewMsrPartialAllow.BestFitColumns();
            FillDistributionsPartial(msrPartials);
            FillGridDistributionPartial();
            CreateNotificationExceptionPartialIfNecessary(_distQuery, false);
        }

        private void FillDistributionsPartial(List<CondominiumMeasurementPartial> msrPartials)
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);
            _distributionsPartial.Clear();
            var dbName = Program.GetCompanyDb();
            foreach (var msrPartial in msrPartials)
            {
                var billFilters = GetFilters();
                var distFilter = _distQuery.GetDistributionFilterByBillingFilters(billFilters, dbName, 0);
                distFilter.ContractId = msrPartial.CondominiumMeasurementContractId;
                distFilter.ClassificationProvisionTypeEnum = msrPartial.CondominiumMsrClassificationProvisionTypeEnum;
                distFilter.CondominiumMeasurementId = msrPartial.CondominiumMeasurementId;
                distFilter.CondominiumMeasurementStatusEnum = msrPartial.CondominiumMeasurementStatusEnum;

                var distributions = _distQuery.GetDistributions(distFilter);
                _distributionsPartial.AddRange(distributions);
            }
        }

        private void FillGridMsrOrder()
        {
            var filters = GetFilters();
            var data = _msrOrderQuery.GetMeasurementOrders(filters, cboDate.Selected.Value.To<string>());
            gridMsrOrder.DataSource = data;
            viewMsrOrder.BestFitColumns();
            viewMsrOrder.ExpandAllGroups();
        }

        private void FillGridMsrInvoice()
        {
            var filters = GetFilters();
            // Invoices are restricted to Authorized status, unlike the other queries, which use
            // status None from GetFilters.
            filters.BillingStatusEnum = BillingStatusEnum.Authorized;

            var data = _msrInvoiceQuery.GetMeasurementInvoices(filters, cboDate.Selected.Value.To<string>());
            gridMsrInvoice.DataSource = data;
            viewMsrInvoice.BestFitColumns();
            viewMsrInvoice.ExpandAllGroups();
        }

        /// <summary>
        /// Only the first matching tab is refreshed. IsSearchLastControlClicked is set even when no
        /// tab matches.
        /// </summary>
        private void FillGrid()
        {
            CursorHelper.SetCursor(this, Cursors.WaitCursor);

            if (IsTabPageAllowDoc())
            {
                FillGridContract();
                // FillTxtTotal on viewLine only updates the line total boxes; the contract totals
                // were set inside FillGridContract.
                FillTxtTotal(viewLine);
            }
            else if (IsTabPageMsrOrder())
            {
                FillGridMsrOrder();
                FillTxtTotal(viewMsrOrder);
            }
            else if (IsTabPageMsrInvoice())
            {
                FillGridMsrInvoice();
                FillTxtTotal(viewMsrInvoice);
            }
            else if (IsTabPagePartialAllowed())
            {
                FillGridMsrPartialAllow();
                FillTxtTotal(viewMsrPartialAllow);
            }

            IsSearchLastControlClicked = true;
        }
        /// <summary>
        /// Line totals go to their own boxes. The contract view is summed from _billCalculations,
        /// since its data source is a DataTable. Other views are summed from their data source.
        /// </summary>
        private void FillTxtTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            if (viewLine.Equals(view))
            {
                FillLineTxtTotal(view);
                return;
            }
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
        /// For the line view both selection boxes are refreshed: the line box from the selected
        /// lines, and txtSelectedTotal from the contract-level selection.
        /// </summary>
        private void FillTxtSelectionTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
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

        private void FillLineTxtSelectionTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var selectedTotal = GetSelectedTotal(view);
            txtLineSelectedTotal.EditValue = selectedTotal;
        }

        /// <summary>
        /// A null data source becomes an empty list, so the service receives a collection and not
        /// null.
        /// </summary>
        private decimal GetTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var documentsToCalcTotal = view.DataSource is not null ?
                    view.DataSource as IEnumerable<IDocumentTotalToAllow> :
                    new List<IDocumentTotalToAllow>();

            // The service applies discounts; GetDocumentsTotal, by contrast, adds DocTotalToAllow
            // directly.
            var total = _serviceBilling.GetDocTotalAfterDiscount(documentsToCalcTotal);
            return total;
        }

        private decimal GetSelectedTotal(DevExpress.XtraGrid.Views.Grid.GridView view)
        {
            var selecteds = view.GetSelectedList<IDocumentTotalToAllow>();
            var total = _serviceBilling.GetDocTotalAfterDiscount(selecteds);
            return total;
        }

        /// <summary>
        /// Plain sum of DocTotalToAllow with no discount applied; an empty sequence gives 0.
        /// </summary>
        public decimal GetDocumentsTotal(IEnumerable<BillingCalculation> listDocumentToCalcTotal)
        {
            return listDocumentToCalcTotal.Sum(c => c.DocTotalToAllow);
        }

        /// <summary>
        /// Adds, for each contract row bound to the grid, the DocTotalToAllow of its calculations
        /// in _billCalculations. Contract 7 with calculations of 100 and 50 adds 150. Calculations
        /// whose contract is not in the table are left out, and a contract appearing in two rows
        /// would be counted twice.
        /// </summary>
        private decimal GetContractsTotal()
        {
            var total = 0m;
            // Any data source other than a DataTable, including null, yields zero.
            if (gridContract.DataSource is not DataTable contracts)
                return decimal.Zero;

            foreach (DataRow contract in contracts.Rows)
            {
                var contractId = contract.Field<int>(DI.Contracts.Contract.FieldsName.Id);
                var contractTotal = _billCalculations
                   .Where(c => contractId.Equals(c.ContractId))
                   .Sum(c => c.DocTotalToAllow);

                total += contractTotal;
            }
            return total;
        }
    }
}
