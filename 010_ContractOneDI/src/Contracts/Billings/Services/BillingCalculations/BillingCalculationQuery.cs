/*
 * Builds the rows of a calculated billing run for a filter and answers related lookups.
 * GetBillCalculationViewModel checks the dates first. It then gathers contract-line, installment,
 * measurement and extra-cost rows from four structure queries. Contract lines get reference
 * periods, expenses, charge expressions, sale reports, apportionments and script results, and
 * minimum-value installments get guaranteed minimums. Notifications raised by the expression,
 * guaranteed, guaranteed-minimum and script services are copied into this object's own
 * NotificationContext, which only GetContracts clears. Separately, a table query lists
 * measurements awaiting sales-order permission, and fixed dictionaries map enum values to display
 * labels.
 */
using ContractOne.Common.Localizations;
using ContractOne.Common.Notifications;
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations;
using ContractOne.DI.Contracts.Billings.Services.BillingCalculations.StructureQueries;
using ContractOne.DI.Contracts.Queries;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo;
using ContractOne.DI.Undertakings.Products.ProductCharges;
using ContractOne.DI.Undertakings.Products.ProductCharges.Services;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using ContractOne.DI.Undertakings.Products.ProductSaleReports.Services;
using Obberel.DI;
using Obberel.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Services.BillingCalculations
{
    public class BillingCalculationQuery : NotificationContext, IBillingCalculationQuery, IBillCalcStructureQuery
    {
        #region Fields

        /// <summary>
        /// Not injected: GetBillCalculationViewModel assigns each structure query in turn and runs
        /// it, so after a call this field holds the last one used, the extra-cost query.
        /// </summary>
        IBillCalcStructureQuery _billCalcStrQuery;
        IContractService _contractService;
        IProductSaleReportService _saleReportServ;
        IBillCalcExpressionService _billCalcExpressionServ;
        IBillCalcGuaranteedService _billCalcGuaranteedServ;
        IBillCalcGuaranteedMinimumService _billCalcGuaranteedMinimumServ;
        IBillCalcExpenseService _billCalcExpenseServ;
        IBillCalcExpAppService _billCalcExpAppServ;
        IProductChargeService _chargeServ;
        IBillCalcScriptService _billCalcScriptServ;

        ContractQuery _cntQuery;

        /// <summary>
        /// Expose the notifications inherited from NotificationContext under the Ctx names, the
        /// same way this class reads the NotificationsCtx of its own services.
        /// </summary>
        public IReadOnlyCollection<Notification> NotificationsCtx => Notifications;
        public bool HasCtxNotifications => HasNotifications;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Services arrive through the constructor, while the structure queries are created anew on
        /// each GetBillCalculationViewModel call.
        /// </summary>
        public BillingCalculationQuery(IContractService contractService,
                                       IBillCalcExpressionService billCalcExpressionServ,
                                       IProductSaleReportService saleReportServ,
                                       IBillCalcGuaranteedService billCalcGuaranteedServ,
                                       IBillCalcGuaranteedMinimumService billCalcGuaranteedMinimumServ,
                                       IBillCalcExpenseService billCalcExpenseServ,
                                       IBillCalcExpAppService billCalcExpAppServ,
                                       IProductChargeService chargeServ,
                                       IBillCalcScriptService billCalcScriptServ)
        {
            _contractService = contractService;
            _billCalcExpressionServ = billCalcExpressionServ;
            _saleReportServ = saleReportServ;
            _billCalcGuaranteedServ = billCalcGuaranteedServ;
            _billCalcGuaranteedMinimumServ = billCalcGuaranteedMinimumServ;
            _billCalcExpenseServ = billCalcExpenseServ;
            _billCalcExpAppServ = billCalcExpAppServ;
            _chargeServ = chargeServ;
            _billCalcScriptServ = billCalcScriptServ;
            _cntQuery = new ContractQuery();
        }
        #endregion Constructors

        #region Methods

        #region BillingCalculationQuery

        public DataTable GetContracts(BillingFilters filters, string pUserName, string companyDb, ContractTypeEnum contractType, ClassificationTypeEnum classificationType, DimensionService dimensionService)
        {
            // Clearing here starts a fresh notification list for a run, since the calculation
            // methods below only append to it.
            ClearNotifications();
            return _contractService.GetContracts(filters, pUserName, companyDb, contractType, classificationType, dimensionService);
        }

        /// <summary>
        /// Queries measurements (alias T0) joined to their contracts (alias T1) on contract Id
        /// equal to the measurement's ContractId, and fills MeasurementWaitingAllowSaleReport
        /// objects from the result.
        /// </summary>
        public List<MeasurementWaitingAllowSaleReport> GetMsrWaitingAllowSaleReports(BillingFilters filters)
        {
            MeasurementWaitingAllowSaleReport msrWaitingReport = DBContractOne.CreateObject<MeasurementWaitingAllowSaleReport>();
            DI.Measurements.Measurement msr = DBContractOne.CreateObject<DI.Measurements.Measurement>();
            Contract cnt = DBContractOne.CreateObject<Contract>();
            TableQuery tb = new TableQuery(msr, true, "T0");
            TableQuery tbCnt = new TableQuery(cnt, false, "T1");

            tb.Joins.Add(new Join(tbCnt, new WhereCollection(new QueryParam(cnt.Collumns[Contract.FieldsName.Id])
            {
                Value1Column = new QueryParam(msr.Collumns[DI.Measurements.Measurement.FieldsName.ContractId])
            })));

            #region Filters

            // Fixed conditions: the measurement allows billing, its guaranteed-negative status
            // waits for sales-order permission, and the contract is an active customer contract.
            tb.Where.Add(new QueryParam(msr.Collumns[DI.Measurements.Measurement.FieldsName.StatusId], eCondition.Equal, DI.Measurements.MeasurementStatusEnum.BillingAllowed));
            tb.Where.Add(new QueryParam(msr.Collumns[DI.Measurements.Measurement.FieldsName.GuaranteedNegativeStatus], eCondition.Equal, GuaranteedNegativeStatusEnum.WaitingAllowSalesOrder));
            tb.Where.Add(new QueryParam(cnt.Collumns[Contract.FieldsName.ContractTypeId], eCondition.Equal, ContractTypeEnum.Customer));
            tb.Where.Add(new QueryParam(cnt.Collumns[Contract.FieldsName.ContractStatusId], eCondition.Equal, ContractStatusEnum.Active));

            // Optional filters are added only when set: a positive CompanyId or ContractId and a
            // non-empty CardCode; zero or empty values leave that column unfiltered.
            if (filters.CompanyId > 0) tb.Where.Add(new QueryParam(msr.Collumns[DI.Measurements.Measurement.FieldsName.CompanyId], eCondition.Equal, filters.CompanyId));
            if (!string.IsNullOrEmpty(filters.CardCode)) tb.Where.Add(new QueryParam(msr.Collumns[DI.Measurements.Measurement.FieldsName.CardCode], eCondition.Equal, filters.CardCode));
            if (filters.ContractId > 0) tb.Where.Add(new QueryParam(msr.Collumns[DI.Measurements.Measurement.FieldsName.ContractId], filters.ContractId));
            // Dates filter only when DateType is "DueDate", and DateType itself names the
            // measurement column compared.
            if (IsDateTypeDueDate(filters.DateType))
            {
                // Both dates give a Between from StartDate's FirstHour to EndDate's LastHour, only
                // one gives an open-ended bound, and neither adds no date condition.
                if (filters.StartDate > DateTime.MinValue && filters.EndDate > DateTime.MinValue) tb.Where.Add(new QueryParam(msr.Collumns[filters.DateType], eCondition.Between, filters.StartDate.FirstHour(), filters.EndDate.LastHour()));
                if (filters.StartDate > DateTime.MinValue && filters.EndDate == DateTime.MinValue) tb.Where.Add(new QueryParam(msr.Collumns[filters.DateType], eCondition.GreaterThanOrEqual, filters.StartDate.FirstHour()));
                if (filters.StartDate == DateTime.MinValue && filters.EndDate > DateTime.MinValue) tb.Where.Add(new QueryParam(msr.Collumns[filters.DateType], eCondition.LessThanOrEqual, filters.EndDate.LastHour()));
            }
            #endregion Filters

            return msrWaitingReport.FillCollection<MeasurementWaitingAllowSaleReport>(tb);
        }

        /// <summary>
        /// Any missing date throws before any query runs. The expressions argument may be passed in
        /// to reuse a list the caller already has, and otherwise it is loaded once for all lines.
        /// </summary>
        public List<BillingCalculation> GetBillCalculationViewModel(BillingFilters filters, List<BillingCalculationExpression> expressions = null, bool onlyGuaranteed = false)
        {
            List<BillingCalculation> billCalcs = new List<BillingCalculation>();
            ValidDates(filters);

            #region Struture

            // Each structure query receives the same filters and returns its own kind of row, and
            // the four lists are merged only at the end.
            _billCalcStrQuery = new BillContractLineQuery();
            List<BillingCalculation> contractLines = _billCalcStrQuery.GetBillCalculationViewModel(filters);

            _billCalcStrQuery = new BillInstallmentStructureQuery();
            List<BillingCalculation> installmentsResultWhole = _billCalcStrQuery.GetBillCalculationViewModel(filters);

            _billCalcStrQuery = new BillMeasurementStructureQuery();
            List<BillingCalculation> billMeasurements = _billCalcStrQuery.GetBillCalculationViewModel(filters);

            _billCalcStrQuery = new BillExtraCostStructureQuery();
            List<BillingCalculation> extraCosts = _billCalcStrQuery.GetBillCalculationViewModel(filters);

            #endregion Struture

            if (expressions == null) expressions = _billCalcExpressionServ.GetBillCalcExpression();

            // Must run before AddExpensesAndExpressions, because charges and sale reports are
            // looked up by each line's ReferenceDateInitial and ReferenceDateFinal. Only contract
            // lines get their periods recalculated here.
            SetReferenceDates(contractLines, filters.StartDate);
            AddExpensesAndExpressions(contractLines, expressions, filters);

            // Only installment rows that are of the minimum-value kind receive guaranteed
            // minimums; measurement and extra-cost rows pass through unchanged.
            AddGuaranteedsMinimumValueInInstallments(installmentsResultWhole, filters);

            // The result keeps this order: contract lines, installments, measurements, then extra
            // costs.
            billCalcs.AddRange(contractLines);
            billCalcs.AddRange(installmentsResultWhole);
            billCalcs.AddRange(billMeasurements);
            billCalcs.AddRange(extraCosts);

            // Applied to every row, enriched or not, as the last step before returning.
            billCalcs.ForEach(inst => inst.SetDocTotalToAllow());

            return billCalcs;
        }

        /// <summary>
        /// Groups minimum-value installments by ContractId so the guaranteed minimums are fetched
        /// once per contract and applied to each of its lines.
        /// </summary>
        private void AddGuaranteedsMinimumValueInInstallments(List<BillingCalculation> lines, BillingFilters filters)
        {
            var guaranteedMinimumInstallments = lines.Where(c => c.IsInstallmentMinimumValue());

            GuaranteedFilters guaranteedFilters = GetGuaranteedFilters(filters);

            foreach (var linesByContract in guaranteedMinimumInstallments.GroupBy(c => c.ContractId))
            {
                // A group always has at least one element, so FirstOrDefault returns a line here.
                BillingCalculation billCalc = linesByContract.FirstOrDefault();

                // The one filter object is reused across groups, so ContractId must be set before
                // each service call to point it at the current contract.
                guaranteedFilters.ContractId = billCalc.ContractId;

                var guaranteedsMinimum = _billCalcGuaranteedMinimumServ.GetBillCalcGuaranteeds(guaranteedFilters);

                foreach (BillingCalculation line in linesByContract)
                {
                    AddGuaranteedMinimum(line, guaranteedsMinimum, guaranteedFilters);
                }
            }
        }

        /// <summary>
        /// Works per contract. The first line's sale-report type decides the mode for the whole
        /// group, and in the non-item mode the sale reports and guaranteeds are fetched once and
        /// shared by every line of that contract.
        /// </summary>
        private void AddExpensesAndExpressions(List<BillingCalculation> lines, List<BillingCalculationExpression> expressions, BillingFilters filters)
        {
            GuaranteedFilters guFilters = GetGuaranteedFilters(filters);

            foreach (var linesByContract in lines.GroupBy(c => c.ContractId))
            {
                List<BillingCalculationSaleReport> saleReports = new List<BillingCalculationSaleReport>();
                List<BillingCalculationGuaranteed> guaranteeds = new List<BillingCalculationGuaranteed>();

                BillingCalculation billCalc = linesByContract.FirstOrDefault();
                bool isSaleReportTypeByItem = billCalc.IsSaleReportTypeByItem();

                guFilters.ContractId = billCalc.ContractId;
                guFilters.IsSaleReportByItem = isSaleReportTypeByItem;

                // In item mode the lists stay empty here, and AddSaleReport fetches sale reports
                // per contract line instead.
                if (!isSaleReportTypeByItem)
                {
                    saleReports.AddRange(GetSaleReportsToBilling(billCalc));
                    guaranteeds.AddRange(_billCalcGuaranteedServ.GetBillCalcGuaranteeds(guFilters));
                }

                foreach (BillingCalculation line in linesByContract)
                {
                    // Step order per line: expense, charge expression, sale report, expense
                    // apportionment, then script. The spreadsheet check comes last so it sees the
                    // expenses just added.
                    _billCalcExpenseServ.AddExpense(line);

                    AddExpressionByCharge(line, expressions);

                    AddSaleReport(line, saleReports, guaranteeds, guFilters);

                    _billCalcExpAppServ.AddExpApportionment(line);

                    AddCalculationByScript(line);

                    // The key includes DocId, so each document gets its own missing-expense
                    // notification. Unlike the exceptions below, this message is not passed
                    // through i18n.
                    if (line.IsCalculationTypeSpreadSheet() && line.Expenses.IsEmpty()) AddNotification($"Expense_{line.DocId}", $"Não foram encontradas despesas para o item [{line.ItemCode}]-[{line.ItemName}]");
                }
            }
        }

        private void AddExpressionByCharge(BillingCalculation line, List<BillingCalculationExpression> expressions)
        {
            // Only calculation-value lines use expressions. If no expression matches the line's
            // item and company, the charge lookup is skipped entirely.
            if (!line.IsCalculationValue()) return;

            List<BillingCalculationExpression> expressionsFiltered = _billCalcExpressionServ.GetBillCalcExpressionBy(expressions, line.ItemCode, line.CompanyId);

            if (!expressionsFiltered.Any()) return;

            // Charges are read for the line's own reference period and company, which
            // SetReferenceDates set earlier for calculated lines.
            List<ProductCharge> charges = _chargeServ.GetCharges(line.ReferenceDateInitial, line.ReferenceDateFinal, line.CompanyId);

            _billCalcExpressionServ.AddExpressionByCharge(line, expressionsFiltered, charges);

            AddNotifications(_billCalcExpressionServ.NotificationsCtx);
        }

        private void AddSaleReport(BillingCalculation line, List<BillingCalculationSaleReport> saleReports, List<BillingCalculationGuaranteed> guaranteeds, GuaranteedFilters filters)
        {
            // Item mode fetches the closed sale reports of this contract line and uses the
            // two-argument AddSaleReport. Otherwise the contract-wide lists and the guaranteeds
            // are passed together with the filters.
            if (filters.IsSaleReportByItem)
            {
                List<BillingCalculationSaleReport> saleReportsByItem = GetSaleReportsToBilling(line, line.ContractLineId);

                _billCalcGuaranteedServ.AddSaleReport(line, saleReportsByItem);
            }
            else
                _billCalcGuaranteedServ.AddSaleReport(line, saleReports, guaranteeds, filters);

            AddNotifications(_billCalcGuaranteedServ.NotificationsCtx);
        }

        private void AddGuaranteedMinimum(BillingCalculation line, List<BillingCalculationGuaranteed> guaranteeds, GuaranteedFilters filters)
        {
            _billCalcGuaranteedMinimumServ.AddGuaranteedsMinimum(line, guaranteeds, filters);

            AddNotifications(_billCalcGuaranteedMinimumServ.NotificationsCtx);
        }

        private void AddCalculationByScript(BillingCalculation line)
        {
            _billCalcScriptServ.AddCalculationScript(line);

            AddNotifications(_billCalcScriptServ.NotificationsCtx);
        }

        /// <summary>
        /// A new dictionary is built on each call, keyed by boxed enum values, so lookups must use
        /// the enum type and not its integer.
        /// </summary>
        public Dictionary<object, string> GetBillTypeDic()
        {
            return new Dictionary<object, string>()
            {
                { BillingCalculationTypeEnum.None, "Não Definido"},
                { BillingCalculationTypeEnum.MeasurementResult, "Medição"},
                { BillingCalculationTypeEnum.InstallmentsResult, "Parcelado/Recorrente"},
                { BillingCalculationTypeEnum.CalculatedResult, "Calculado"},
                { BillingCalculationTypeEnum.ExtraCostResult, "Cobrança Extra"},
            };
        }

        public Dictionary<object, string> GetCondMsrLineSource()
        {
            return new Dictionary<object, string>()
            {
                { CondMsrLineSourceEnum.None, "Não Definido"},
                { CondMsrLineSourceEnum.ContractLine, "Item do Contrato"},
                { CondMsrLineSourceEnum.MsrExtraCost, "Cobrança Extra"},
            };
        }

        public List<BillingCalculationSaleReport> GetSaleReportsToBilling(BillingCalculation billCalc)
        {
            // A contract line id of 0 is passed for the contract-wide lookup, whereas the overload
            // below narrows to one line. Both ask only for closed sale reports over the line's
            // reference period, with an empty id list.
            int noContractLineNew = 0;
            ProductSaleReportFilter SaleReportCalcBilling =
                new ProductSaleReportFilter(
                    billCalc.ContractId,
                    billCalc.ReferenceDateInitial,
                    billCalc.ReferenceDateFinal,
                    ProductSaleReportStatusEnum.Closed,
                    new List<int>(),
                    noContractLineNew);

            return _saleReportServ.GetSaleReportsFieldValueBy(SaleReportCalcBilling);
        }

        public List<BillingCalculationSaleReport> GetSaleReportsToBilling(BillingCalculation billCalc, int contractLineId)
        {
            ProductSaleReportFilter SaleReportCalcBilling =
                new ProductSaleReportFilter(
                    billCalc.ContractId,
                    billCalc.ReferenceDateInitial,
                    billCalc.ReferenceDateFinal,
                    ProductSaleReportStatusEnum.Closed,
                    new List<int>(),
                    contractLineId);

            return _saleReportServ.GetSaleReportsFieldValueBy(SaleReportCalcBilling);
        }

        /// <summary>
        /// Carries only the dates and DateType. Callers set ContractId and IsSaleReportByItem per
        /// contract before each use.
        /// </summary>
        public GuaranteedFilters GetGuaranteedFilters(BillingFilters filters)
        {
            return new GuaranteedFilters(filters.StartDate, filters.EndDate, filters.DateType);
        }

        private void ValidDates(BillingFilters filters)
        {
            // The both-missing case is checked first so it gets its own message; otherwise the
            // single missing date is named.
            if (DateTime.MinValue.Equals(filters.StartDate) && DateTime.MinValue.Equals(filters.EndDate)) throw new Exception("Datas para faturamento não informadas. É necessário informar datas para faturamento em processo de faturamento calculado.".i18n());
            if (DateTime.MinValue.Equals(filters.StartDate)) throw new Exception("Data inicial para faturamento não informada. É necessário informar datas para faturamento em processo de faturamento calculado.".i18n());
            if (DateTime.MinValue.Equals(filters.EndDate)) throw new Exception("Data final para faturamento não informada. É necessário informar datas para faturamento em processo de faturamento calculado.".i18n());
        }
        /// <summary>
        /// Sets each calculated line's period to end the day before its reference day in the base
        /// month. Example: base month April (30 days) and ReferenceDate day 31 give day 30. Monthly
        /// recurrence then yields 30 March to 29 April, and yearly starts twelve months earlier.
        /// </summary>
        public void SetReferenceDates(List<BillingCalculation> billCalcs, DateTime dateBase)
        {
            // This method is public, so it checks its base date itself even though
            // GetBillCalculationViewModel has already validated StartDate.
            if (dateBase <= DateTime.MinValue) throw new Exception("Data base não informada para cálculo de referência inicial e final".i18n());

            int lastDayMonth = DateTimeExtentions.LastDayOfMonth(dateBase).Day;

            foreach (BillingCalculation billCalc in billCalcs.Where(c => c.IsBillingByCalculation()))
            {
                // Lines without a ReferenceDate are skipped and keep whatever reference period
                // they already had.
                if (billCalc.ReferenceDate <= DateTime.MinValue) continue;

                int day = billCalc.ReferenceDate.Day;
                // The day is clamped to the base month's length, so the DateTime constructor never
                // receives a day the month lacks.
                int diaSeguro = (day <= lastDayMonth) ? day : lastDayMonth;

                DateTime finalDatePreviousPeriod = new DateTime(dateBase.Year, dateBase.Month, diaSeguro);
                // AddMonths also clamps to the target month's last day, so day 31 moved back one
                // month into a 30-day month lands on day 30.
                DateTime startDateNextPeriod = finalDatePreviousPeriod.AddMonths(-GetRecurrentMonth(billCalc.RecurrenceTypeEnum)).Date;
                DateTime endDateNextPeriod = finalDatePreviousPeriod.AddDays(-1).Date;

                billCalc.ReferenceDateInitial = startDateNextPeriod;
                billCalc.ReferenceDateFinal = endDateNextPeriod;
            }
        }

        private int GetRecurrentMonth(RecurrenceTypeEnum recurrenceType)
        {
            // None, NoRecurrence and any unlisted value count as one month, the same as Monthly.
            switch (recurrenceType)
            {
                case RecurrenceTypeEnum.None:
                case RecurrenceTypeEnum.NoRecurrence:
                case RecurrenceTypeEnum.Monthly:
                    return 1;
                case RecurrenceTypeEnum.Yearly:
                    return 12;
                case RecurrenceTypeEnum.Bimonthly:
                    return 2;
                case RecurrenceTypeEnum.Trimester:
                    return 3;
                case RecurrenceTypeEnum.Semester:
                    return 6;
                default:
                    return 1;
            }
        }

        private bool IsDateTypeDueDate(string dateType)
        {
            // Exact, case-sensitive match; a null or differently cased DateType yields false and
            // no date filter.
            return "DueDate".Equals(dateType);
        }
        #endregion BillingCalculationQuery

        #endregion Methods
    }
}
