/*
 * Drives the billing calculation form's lookup pickers, default dates and the chain of grids from
 * contracts down to calculation summaries. FillGridContract builds a BillingFilters from the
 * filter controls through GetFilters and binds the matching active customer contracts. It then
 * runs one calculation query per contract row into the shared _billCalculations list.
 * FillGridStructure binds the result of GetBillCalculationsBySelectedContractId to the line grid,
 * and FillGridsSummary picks a summary tab for the selected line by its billing type. Date bounds
 * come from GetStartDateFilter and GetEndDateFilter, and the Show methods open detail forms for
 * the selected row of a summary grid.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.UI.ExtentionsUI;
using ContractOne.UI.Helpers;
using ContractOne.UI.Measurements;
using ContractOne.UI.Undertakings.Products.ProductSaleReports;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using Obberel.DI;
using Obberel.DI.B1.BusinessPartners;
using Obberel.Framework;
using Obberel.UI;
using Obberel.UI.Helpers;
using Obberel.UI.Helpers.Extentions;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace ContractOne.UI.Billings
{
    public partial class BillingCalculationForm : Form, IFormLanguage
    {
        /// <summary>
        /// Wires the partner picker to a supplier business-partner query limited to rows whose
        /// validFor column equals the Yes string; the card instance is only used to reach that
        /// column object for the where clause.
        /// </summary>
        private void FormatPartner(string companyDb)
        {
            var card = new Obberel.DI.B1.BusinessPartners.BusinessPartner(companyDb);
            var table = new BusinessPartnerService().GetBusinessPartner(eCardType.cSupplier, companyDb);
            table.Where.Add(new QueryParam(card.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.validFor], Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.Yes)));

            var chooser = new ChooseFromListHelper(
                txtCardCode,
                txtBtnCardCode,
                table,
                Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode,
                Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName,
                LanguageExtension.i18n("Parceiros de Negócios"));

            // Nine columns are shown, mixing field names from BusinessPartnerFiscalID and County
            // with the partner's own fields.
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartnerFiscalID.FieldsName.TaxId0);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartnerFiscalID.FieldsName.TaxId4);
            chooser.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.Name);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.City);
            chooser.VisbleColumns.Add(Obberel.DI.B1.Counties.County.FieldsName.State);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.Block);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.Address);
        }

        /// <summary>
        /// The project picker query gets no where clause here, and Locked is one of its three
        /// visible columns.
        /// </summary>
        private void FormatProject(string companyDb)
        {
            var card = new Obberel.DI.B1.Projects.ProjectCode(companyDb);
            var table = new TableQuery(card, true, "T0");

            var chooser = new ChooseFromListHelper(
                txtProjectId,
                txtBtnProjectId,
                table,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode,
                Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName,
                LanguageExtension.i18n("Projetos"));

            chooser.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjCode);
            chooser.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.PrjName);
            chooser.VisbleColumns.Add(Obberel.DI.B1.Projects.ProjectCode.FieldsName.Locked);
        }

        /// <summary>
        /// Builds the same supplier query and validFor filter as FormatPartner, but binds the
        /// representative code and name boxes and shows only code and name.
        /// </summary>
        private void FormatRepresentative(string companyDb)
        {
            var card = new Obberel.DI.B1.BusinessPartners.BusinessPartner(companyDb);
            var table = new BusinessPartnerService().GetBusinessPartner(eCardType.cSupplier, companyDb);
            table.Where.Add(new QueryParam(card.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.validFor], Obberel.DI.B1.YesNoClass.ToYesNoString(Obberel.DI.B1.eYesNo.Yes)));

            var chooser = new ChooseFromListHelper(
                txtRepresentativeCode,
                txtRepresentativeName,
                table,
                Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode,
                Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName,
                LanguageExtension.i18n("Representantes"));

            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode);
            chooser.VisbleColumns.Add(Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardName);
        }

        /// <summary>
        /// The Description of the code and description columns is assigned on the card before the
        /// card is passed to TableQuery.
        /// </summary>
        private void CreateChooserPaymentMethod(string companyDb)
        {
            var card = new Obberel.DI.B1.PaymentMethods.PaymentMethod(companyDb);
            card.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod].Description = LanguageExtension.i18n("Código");
            card.Collumns[Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript].Description = LanguageExtension.i18n("Descrição");

            var table = new TableQuery(card, true, "T0");

            var chooser = new ChooseFromListHelper(
                txtPaymentMethodCode,
                txtBtnPaymentMethod,
                table,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript,
                LanguageExtension.i18n("Procurar Forma de pagamento"));


            chooser.VisbleColumns.AddRange(new System.Collections.Generic.List<string>
            {
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.PayMethCod,
                Obberel.DI.B1.PaymentMethods.PaymentMethod.FieldsName.Descript,
            });
        }

        /// <summary>
        /// Contract picker rows are limited to contracts of the Customer type and Active status;
        /// the picker works on the contract Id and CardName fields.
        /// </summary>
        private void FormatContract()
        {
            var cntDom = DBContractOne.CreateObject<Contract>();
            var table = new TableQuery(cntDom, false);
            table.Where.Add(new QueryParam(cntDom.Collumns[Contract.FieldsName.ContractTypeId], ContractTypeEnum.Customer));
            table.Where.Add(new QueryParam(cntDom.Collumns[Contract.FieldsName.ContractStatusId], ContractStatusEnum.Active));

            var chooser = new ChooseFromListHelper(
                txtContractId,
                txtBtnContract,
                table,
                Contract.FieldsName.Id,
                Contract.FieldsName.CardName,
                LanguageExtension.i18n("Contratos"));

            chooser.VisbleColumns.Add(Contract.FieldsName.Id);
            chooser.VisbleColumns.Add(Contract.FieldsName.CardCode);
            chooser.VisbleColumns.Add(Contract.FieldsName.CardName);
        }

        /// <summary>
        /// Start defaults to the first day of the current month and end to its last day; document
        /// and tax dates both get that last day through the chained assignment.
        /// </summary>
        private void FillDateParamsDefault()
        {
            txtStartDate.EditValue = DateTimeHelpers.GetDateFirstDayOfCurrentMonth();
            txtEndDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
            dtCalculationDocDate.EditValue = dtCalculationTaxDate.EditValue = DateTimeHelpers.GetDateLastDayOfCurrentMonth();
        }

        /// <summary>
        /// Does nothing when no row is selected in the sale-report view or the selection has no
        /// reports. Otherwise it makes one GetByKey call per report entry, keeping the Reports
        /// order, and opens a single form over the whole list.
        /// </summary>
        private void ShowProductSaleReports()
        {
            var billCalculation = viewCalcSaleReport.GetSelected<BillingCalculation>();
            if (billCalculation == null || billCalculation.Reports.IsEmpty()) return;

            var psrList = new System.Collections.Generic.List<ProductSaleReport>();
            foreach (var r in billCalculation.Reports)
            {
                var psr = DBContractOne.GetByKey<ProductSaleReport>(r.DocId);
                psrList.Add(psr);
            }

            var formRep = new ProductSaleReportForm(psrList);
            formRep.Show();
        }

        /// <summary>
        /// Returns early when nothing is selected in the sale-report view or its guaranteed list is
        /// empty.
        /// </summary>
        private void ShowGuaranteeds()
        {
            var billCalculation = viewCalcSaleReport.GetSelected<BillingCalculation>();
            if (billCalculation == null || billCalculation.Guarannteeds.IsEmpty()) return;

            var formRep = new BillingCalculationGuaranteedForm(billCalculation);
            formRep.Show();
        }

        /// <summary>
        /// Reads the selection from viewInstallment, not from the sale-report view used by the
        /// neighbouring Show methods, and returns when the minimum list is empty.
        /// </summary>
        private void ShowGuaranteedsMinimum()
        {
            var billCalculation = viewInstallment.GetSelected<BillingCalculation>();
            if (billCalculation == null || billCalculation.GuaranteedsMinimum.IsEmpty()) return;

            var formRep = new BillingCalculationGuaranteedMinimumForm(billCalculation);
            formRep.Show();
        }

        /// <summary>
        /// Only a missing selection stops this one; ReportRanges is passed on without an emptiness
        /// check, together with the calculation itself.
        /// </summary>
        private void ShowSaleRepRanges()
        {
            var billCalculation = viewCalcSaleReport.GetSelected<BillingCalculation>();
            if (billCalculation == null) return;

            var formRep = new BillingCalculationSaleRepRangeForm(billCalculation.ReportRanges, billCalculation);
            formRep.Show();
        }

        /// <summary>
        /// Uses the selected row's DocId to load the Measurement and opens it in view mode; it
        /// returns silently when either the row or the loaded measurement is null.
        /// </summary>
        private void ShowMeasurement()
        {
            var drMeasurement = viewMeasurement.GetSelected<BillingCalculation>();
            if (drMeasurement == null) return;
            var measurement = DBContractOne.GetByKey<Measurement>(drMeasurement.DocId, LanguageExtension.i18n("medição"));
            if (measurement == null) return;
            var mf = new MeasurementForm(measurement, BoFormMode.fm_VIEW_MODE);
            mf.Show();
        }

        /// <summary>
        /// Blanks all twelve contract filter boxes through one chained assignment, unchecks the
        /// bill-calc date option, and restores the default month dates.
        /// </summary>
        private void CleanContractParams()
        {
            txtBplId.EditValue = txtBtnBplName.EditValue =
                txtCardCode.EditValue = txtBtnCardCode.EditValue =
                    txtProjectId.EditValue = txtBtnProjectId.EditValue =
                        txtRepresentativeCode.EditValue = txtRepresentativeName.EditValue =
                            txtPaymentMethodCode.EditValue = txtBtnPaymentMethod.EditValue =
                                txtContractId.EditValue = txtBtnContract.EditValue = string.Empty;

            chkUseDatesFromBillCalc.Checked = false;
            FillDateParamsDefault();
        }

        /// <summary>
        /// Each call flips the collapsed state, so two calls restore the original layout.
        /// </summary>
        private void ShowAllowInfo()
        {
            spliContainerAllowInfo.Collapsed = !spliContainerAllowInfo.Collapsed;
        }

        /// <summary>
        /// In month-year mode the start date is moved back to the first day of its month, so a
        /// start on the 15th yields the 1st. Otherwise the date is used as entered. In both cases
        /// it is set to its first hour, and a null or MinValue date throws.
        /// </summary>
        private DateTime GetStartDateFilter()
        {
            if (IsPatternMonthYearValid)
            {
                if (DateTime.MinValue.Equals(txtStartDate.EditValue) || txtStartDate.EditValue == null) throw new System.Exception("Data inválida");
                return DateTimeExtentions.FirstHour(txtStartDate.EditValue.To<DateTime>().FirstDayOfMonth());
            }
            else
            {
                if (DateTime.MinValue.Equals(txtStartDate.EditValue) || txtStartDate.EditValue == null) throw new System.Exception(LanguageExtension.i18n("Data inicial não informada"));
                return DateTimeExtentions.FirstHour(txtStartDate.EditValue.To<DateTime>());
            }
        }

        /// <summary>
        /// In month-year mode the end bound is taken from txtStartDate, not txtEndDate. A start on
        /// the 15th therefore gives the last day of that same month, at its last hour, and the
        /// range spans exactly one month. Otherwise txtEndDate is required and used as entered.
        /// </summary>
        private DateTime GetEndDateFilter()
        {
            if (IsPatternMonthYearValid)
            {
                if (DateTime.MinValue.Equals(txtStartDate.EditValue) || txtStartDate.EditValue == null) throw new System.Exception("Data inválida");
                return DateTimeExtentions.LastHour(txtStartDate.EditValue.To<DateTime>().LastDayOfMonth());
            }
            else
            {
                if (DateTime.MinValue.Equals(txtEndDate.EditValue) || txtEndDate.EditValue == null) throw new System.Exception(LanguageExtension.i18n("Data final não informada"));
                return DateTimeExtentions.LastHour(txtEndDate.EditValue.To<DateTime>());
            }
        }

        /// <summary>
        /// Start is resolved before end, so when both dates are empty the start-date error is the
        /// one raised. Every call builds a new object, so callers that overwrite ContractId,
        /// DateType or a status on the result do not affect other grids.
        /// </summary>
        private BillingFilters GetFilters()
        {
            var startDate = GetStartDateFilter();
            var endDate = GetEndDateFilter();

            // Positional arguments fix contract type Customer and status Active and leave the
            // other enums at None and the numeric slots at 0. The contract id is converted from
            // the picker's EditValue, and the item description search text goes last.
            var filters = new BillingFilters(
                0,
                this.txtCardCode.Text,
                txtContractId.EditValue.To<int>(),
                this.txtProjectId.Text,
                this.txtRepresentativeCode.Text,
                startDate, endDate,
                (int)ClassificationTypeEnum.None,
                this.txtPaymentMethodCode.Text,
                MeasurementStatusEnum.None,
                MeasurementApportionmentStatusEnum.None,
                BillingStatusEnum.None,
                ContractTypeEnum.Customer,
                ContractStatusEnum.Active,
                0,
                "",
                GuaranteedMinimumTypeEnum.None,
                0,
                txtItemDescSearch.Text);

            // BplId is not a constructor argument and is set on the built object afterwards.
            filters.BplId = txtBplId.EditValue.To<int>();
            return filters;
        }

        /// <summary>
        /// Uses the same start and end bounds as GetFilters, plus the column name of the DateType
        /// selected in cboDate.
        /// </summary>
        private GuaranteedFilters GetGuaranteedFilters()
        {
            var startDate = GetStartDateFilter();
            var endDate = GetEndDateFilter();
            var dateType = ((DateType)cboDate.Selected.Value).ColumnName();

            var filters = new GuaranteedFilters(startDate, endDate, dateType);

            return filters;
        }

        /// <summary>
        /// Reads the date editors' DateTime values directly, without the empty-date checks applied
        /// to the filter dates.
        /// </summary>
        private BillingCalcParams GetBillCalcParams()
        {
            var useBillCalcDates = chkUseDatesFromBillCalc.Checked;
            var docDate = dtCalculationDocDate.DateTime;
            var taxDate = dtCalculationTaxDate.DateTime;

            return new BillingCalcParams(useBillCalcDates, docDate, taxDate);
        }

        /// <summary>
        /// Returns 0 when no contract row is focused unless showException is true, so callers that
        /// pass false must treat 0 as no selection.
        /// </summary>
        private int GetSelectedContractIdByViewLine(bool showException = false)
        {
            var dr = viewContract.GetFocusedDataRow();
            if (dr == null && showException) throw new System.Exception(LanguageExtension.i18n("Por favor, selecione um contrato."));
            if (dr == null) return 0;

            return dr.Field<int>(Contract.FieldsName.Id);
        }

        /// <summary>
        /// Order matters here: the contract grid is bound first, then the calculations for every
        /// contract row are loaded. Only after that does FillGridStructure read from
        /// _billCalculations, and the notification check runs last on the same query object.
        /// </summary>
        private void FillGridContract()
        {
            var companyDb = Program.GetCompanyDb();
            var userName = Program.GetUserName();
            var filters = GetFilters();

            var table = _icontractRepository.GetContractClientActve(filters, userName, companyDb, ContractTypeEnum.Customer, ClassificationTypeEnum.None, _dimensionService, ListAllContract);
            gridContract.DataSource = table;
            viewContract.BestFitColumns();

            // The wait cursor is set just before the loop that issues one calculation query per
            // contract row.
            CursorHelper.SetCursor(this, System.Windows.Forms.Cursors.WaitCursor);
            FillBillCalculations(table);

            FillGridStructure();
            FillTxtTotal(viewContract);
            CreateNotificationExceptionIfNecessary(_billCalcQuery);
        }

        /// <summary>
        /// _billCalculations is cleared first so that refreshing the grid replaces the earlier
        /// results instead of appending to them.
        /// </summary>
        private void FillBillCalculations(DataTable contracts)
        {
            _billCalculations.Clear();
            // Calculation expressions are fetched once and reused for every contract.
            var billCalExpressions = _billCalcExpressionServ.GetBillCalcExpression();

            // One filters object is shared across iterations, with its date column taken from
            // cboDate and its ContractId overwritten for each row. An empty contract table leaves
            // the list empty.
            var filters = GetFilters();
            filters.DateType = ((DateType)cboDate.Selected.Value).ColumnName();

            foreach (DataRow row in contracts.Rows)
            {
                filters.ContractId = row.Field<int>(Contract.FieldsName.Id);
                var billCalculations = _billCalcQuery.GetBillCalculationViewModel(filters, billCalExpressions);
                // The waiting-allow flag is set on each contract's batch before it is added to the
                // shared list.
                _billCalcServ.SetShouldWaitingAllowSalesOrder(billCalculations);
                _billCalculations.AddRange(billCalculations);
            }
        }

        /// <summary>
        /// Binds the lines for the selected contract and reselects those whose Sel flag is true.
        /// The loop stops at the first index that yields no BillingCalculation. Groups are then
        /// expanded and the summary and totals refreshed.
        /// </summary>
        private void FillGridStructure()
        {
            var billCalculations = GetBillCalculationsBySelectedContractId();
            gridLine.DataSource = billCalculations;

            for (int i = 0; i < billCalculations.Count; i++)
            {
                var billCalculation = viewLine.GetRow(i) as BillingCalculation;
                if (billCalculation == null) break;

                if (billCalculation.Sel)
                {
                    // NotChangeSelect is raised only around the SelectRow call and reset right
                    // after it.
                    NotChangeSelect = true;
                    viewLine.SelectRow(i);
                    NotChangeSelect = false;
                }
            }

            viewLine.BestFitColumns();
            viewLine.ExpandAllGroups();
            FillGridsSummary();
            FillTxtTotal(viewLine);
        }

        /// <summary>
        /// Every summary grid and the memo are cleared before anything else, so with no selection
        /// they stay empty.
        /// </summary>
        private void FillGridsSummary()
        {
            var billCalculation = viewLine.GetSelected<BillingCalculation>();
            SetSummariesEmpty();
            if (billCalculation == null) return;

            var summaries = new System.Collections.Generic.List<BillingCalculation> { billCalculation };

            // Recurrence and MeasuredInstallment share the installment tab, and Calculation
            // delegates to its own method. Other types bind no grid here but still fill the memo.
            switch (billCalculation.BillingTypeEnum)
            {
                case BillingTypeEnum.Measurement:
                    gridMeasurement.DataSource = summaries;
                    viewMeasurement.BestFitColumns();
                    tabControlSummary.SelectedTabPage = tabPageMeasurement;
                    break;

                case BillingTypeEnum.Installment:
                case BillingTypeEnum.Recurrence:
                case BillingTypeEnum.MeasuredInstallment:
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
        /// The checks are independent ifs, not else branches. If several calculation kinds are true
        /// at once, each matching grid is filled, and the tab of the last matching block stays
        /// selected.
        /// </summary>
        private void FillGridsSummaryCalculation(BillingCalculation billCalculation, System.Collections.Generic.List<BillingCalculation> summaries)
        {
            //Calculo por quantidade
            if (billCalculation.IsCalculationQuantity())
            {
                gridExpense.DataSource = billCalculation.Expenses;
                viewExpense.BestFitColumns();
                tabControlSummary.SelectedTabPage = tabPageExpense;
            }

            //Calculo por valor
            if (billCalculation.IsCalculationValue())
            {
                gridExpression.DataSource = billCalculation.Expressions;
                viewExpression.BestFitColumns();
                tabControlSummary.SelectedTabPage = tabPageExpression;
            }

            //Calculo por relatório de venda
            if (billCalculation.IsCalculationValueSaleReport())
            {
                // The sale-report grid gets a fresh one-element list rather than the summaries
                // list passed in.
                gridCalcSaleReport.DataSource = new System.Collections.Generic.List<BillingCalculation>() { billCalculation };
                viewCalcSaleReport.BestFitColumns();
                tabControlSummary.SelectedTabPage = tabPageCalcSaleReport;
            }

            //Calculo por apropriação de despesa
            if (billCalculation.IsCalculationValueExpApp())
            {
                gridExpApp.DataSource = billCalculation.ExpApportionments;
                viewExpApp.BestFitColumns();
                tabControlSummary.SelectedTabPage = tabPageExpApp;
            }

            //Calcúlo por script
            if (billCalculation.IsCalculationScript())
            {
                // The single script object is wrapped in a one-element list to be bound as the
                // grid source.
                gridCalcTypeScript.DataSource = 
                    new System.Collections.Generic.List<BillingCalculationScript> { billCalculation.BillCalcSript};
                viewCalcTypeScript.BestFitColumns();
                tabControlSummary.SelectedTabPage = tabPageCalcTypeScript;
            }

            if (billCalculation.IsCalculationNone())
            {
                gridCntLine.DataSource = summaries;
                viewCntLine.BestFitColumns();
                tabControlSummary.SelectedTabPage = tabPageLineCalculation;
            }
        }

        private void SetEditMemoAllowBillInfo(BillingCalculation billCalculation)
        {
            editMemoAllowInfo.Text = billCalculation.GetInfo();
        }

        /// <summary>
        /// Sets the listed grid sources to null and empties the memo, so a line whose type binds no
        /// tab does not keep data from the previous selection.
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
        /// Lists the waiting sale reports that match the current filter controls.
        /// </summary>
        private void FillGridMsrWaitingAllowSalesReport()
        {
            var filters = GetFilters();
            var waitingAllowSalesReports = _billCalcQuery.GetMsrWaitingAllowSaleReports(filters);
            gridMsrWaitingSalesReport.DataSource = waitingAllowSalesReports;
            viewMsrWaitingSalesReport.BestFitColumns();
        }

        /// <summary>
        /// The shared filters are narrowed to apportionments whose status is BillingAllowed, using
        /// the date column chosen in cboDate.
        /// </summary>
        private void FillGridMsrApp()
        {
            var filters = GetFilters();
            filters.MeasurementApportionmentStatusId = MeasurementApportionmentStatusEnum.BillingAllowed;
            var apps = ContractOne.DI.Contracts.Billings.Services.BillingQueryService.GetMeasurementApportionmentsByFilter(filters, ((DateType)cboDate.Selected.Value).ColumnName());
            gridMsrApp.DataSource = apps;
            viewMsrApp.BestFitColumns();
        }

        /// <summary>
        /// Builds its own filters object, so the status override below does not affect the other
        /// grids.
        /// </summary>
        private void FillGridBilling()
        {
            var filters = GetFilters();
            // Only billed billings are listed in this grid.
            filters.BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;
            var billings = ContractOne.DI.Contracts.Billings.Services.BillingQueryService.GetBillingByFilter(filters, ((DateType)cboDate.Selected.Value).ColumnName());
            gridBilling.DataSource = billings;
            viewBilling.BestFitColumns();
        }
    }
}
