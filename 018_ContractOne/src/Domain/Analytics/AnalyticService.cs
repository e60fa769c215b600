/*
 * Builds the analytics response from repository queries. GetAnalytics normalizes the date range,
 * loads four month-keyed value dictionaries once and shares them between the two financial KPIs
 * and the cash-flow series. It then asks the repository for each count KPI and derives
 * customer/provider percentages so each pair adds up to 100. The active-contracts KPI is computed
 * first because the balance KPI is built from its balances.
 */
using ContractOne.Common.Localizations;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Domain.Analytics
{
    public class AnalyticService : IAnalyticService
    {
        private readonly IAnalyticRepository _repository;

        public AnalyticService(IAnalyticRepository analyticsRepository)
        {
            _repository = analyticsRepository;
        }

        public Analytic GetAnalytics(AnalyticsFilter filter)
        {
            // Financial dates, when given, replace DateBegin/DateEnd, and .Date drops the time
            // part. Only the four dictionary queries get this copy; the other KPIs and the pending
            // queue get the caller's filter unchanged.
            AnalyticsFilter normalized = new AnalyticsFilter
            {
                BranchId = filter.BranchId,
                ContractId = filter.ContractId,
                ContractType = filter.ContractType,
                ItemType = filter.ItemType,
                DateBegin = (filter.FinancialDateBegin ?? filter.DateBegin).Date,
                DateEnd = (filter.FinancialDateEnd ?? filter.DateEnd).Date
            };

            if (normalized.DateBegin > normalized.DateEnd)
                throw new ArgumentException("A data inicial não pode ser posterior à data final.".i18n());

            // A Provider-only filter skips the customer queries and a Customer-only filter skips
            // the provider ones, leaving empty dictionaries that sum to 0; any other contract type
            // queries all four. Keys are "MM/yyyy" periods, as GetCashFlow parses them.
            Dictionary<string, decimal> contractedCustomer = filter.IsContractTypeProvider() ? new() : _repository.GetContractedValueCustomer(normalized);
            Dictionary<string, decimal> realizedCustomer = filter.IsContractTypeProvider() ? new() : _repository.GetBilledValueCustomer(normalized);
            Dictionary<string, decimal> currentProvider = filter.IsContractTypeCustomer() ? new() : _repository.GetCurrentValueProvider(normalized);
            Dictionary<string, decimal> provisionedProvider = filter.IsContractTypeCustomer() ? new() : _repository.GetProvisionedsValueProvider(normalized);

            // Kept in a variable because GetActiveBalanceKpi reads its CustomerBalance and
            // ProviderBalance.
            SimpleKpi activeContracts = GetActiveContractsKpi(filter);

            return new Analytic
            {
                ActiveContractsKpi = activeContracts,
                ActiveBalanceKpi = GetActiveBalanceKpi(activeContracts),
                ClientRevenueKpi = GetFinancialKpi(contractedCustomer.Values.Sum(), realizedCustomer.Values.Sum()),
                SupplierProvisionKpi = GetFinancialKpi(currentProvider.Values.Sum(), provisionedProvider.Values.Sum()),
                MeasurementPendingKpi = GetMeasurementPendingKpi(filter),
                WithholdingOpenKpi = GetWithholdingOpenKpi(filter),
                ReadjustmentExpiredKpi = GetReadjustmentExpiredKpi(filter),
                ContractsExpiringKpi = GetContractsExpiringKpi(filter),
                CashFlow = GetCashFlow(contractedCustomer, realizedCustomer, currentProvider, provisionedProvider),
                PendingContracts = _repository.GetPendingContracts(filter)
            };
        }

        private SimpleKpi GetActiveContractsKpi(AnalyticsFilter filter)
        {
            SimpleKpi kpi = _repository.GetActiveContractsCount(filter);
            // Count is overwritten with the sum of the two per-type counts, whatever the
            // repository put there.
            kpi.Count = kpi.CustomerCount + kpi.ProviderCount;

            CalculateContractCountPercentages(kpi);
            kpi.Detail = "Ativos no filtro selecionado".i18n();
            return kpi;
        }

        private SimpleKpi GetMeasurementPendingKpi(AnalyticsFilter filter)
        {
            SimpleKpi kpi = _repository.GetMeasurementPendingKpi(filter);
            CalculateContractCountPercentages(kpi);
            // Detail shows the Count from the repository, which is not recomputed here.
            kpi.Detail = "{0} medições aguardando aprovação".i18n(kpi.Count);
            return kpi;
        }

        /// <summary>
        /// ProviderPercentage is taken as 100 minus the rounded customer share, so the pair always
        /// sums to exactly 100. For example, 1 customer and 2 providers gives 33.33 and 66.67. When
        /// both counts are 0, both shares are 0 and nothing is divided.
        /// </summary>
        private static void CalculateContractCountPercentages(SimpleKpi kpi)
        {
            int total = kpi.CustomerCount + kpi.ProviderCount;
            kpi.CustomerPercentage = total == 0 ? decimal.Zero : Math.Round(new decimal(100) * kpi.CustomerCount / total, 2);
            kpi.ProviderPercentage = total == 0 ? decimal.Zero : new decimal(100) - kpi.CustomerPercentage;
        }

        private SimpleKpi GetActiveBalanceKpi(SimpleKpi activeContracts)
        {
            decimal totalBalance = activeContracts.CustomerBalance + activeContracts.ProviderBalance;
            // Same split as for counts but on balances: 600 customer and 400 provider give Value
            // 1000, 60.00 and 40.00. A zero total gives 0 for both shares.
            decimal customerPercentage = totalBalance == decimal.Zero ? decimal.Zero : Math.Round(new decimal(100) * activeContracts.CustomerBalance / totalBalance, 2);

            return new SimpleKpi
            {
                Value = totalBalance,
                Balance = totalBalance,
                CustomerBalance = activeContracts.CustomerBalance,
                ProviderBalance = activeContracts.ProviderBalance,
                CustomerPercentage = customerPercentage,
                ProviderPercentage = totalBalance == decimal.Zero ? decimal.Zero : new decimal(100) - customerPercentage,
                Detail = "Saldo restante a executar/faturar".i18n()
            };
        }

        /// <summary>
        /// Percentage is computed later by FinancialKpi itself, so only the two totals are set
        /// here.
        /// </summary>
        private FinancialKpi GetFinancialKpi(decimal contractedValue, decimal realizedValue)
        {
            FinancialKpi kpi = new FinancialKpi
            {
                ContractedValue = contractedValue,
                RealizedValue = realizedValue
            };
            return kpi;
        }

        private List<CashFlowPoint> GetCashFlow(
            Dictionary<string, decimal> contractedValueCustomer,
            Dictionary<string, decimal> realizedValueCustomer,
            Dictionary<string, decimal> currentValueProvider,
            Dictionary<string, decimal> provisonedValueProvider)
        {
            // Joins the months of all four dictionaries, so a month present in any one of them
            // gets a point. Sorting is by the parsed date, so "12/2023" comes before "01/2024",
            // unlike string order. ParseExact with a null provider uses the current culture and
            // throws FormatException on a key not in "MM/yyyy" form.
            var months = contractedValueCustomer.Keys
                .Concat(realizedValueCustomer.Keys)
                .Concat(currentValueProvider.Keys)
                .Concat(provisonedValueProvider.Keys)
                .Distinct()
                .Select(period => new { Key = period, Date = DateTime.ParseExact(period, "MM/yyyy", null) })
                .OrderBy(period => period.Date);

            return months
                .Select(period => new CashFlowPoint
                {
                    Month = period.Date.ToString("MMM/yyyy"),
                    Forecast = contractedValueCustomer.GetValueOrDefault(period.Key)
                        + currentValueProvider.GetValueOrDefault(period.Key),
                    Actual = realizedValueCustomer.GetValueOrDefault(period.Key)
                        + provisonedValueProvider.GetValueOrDefault(period.Key)
                })
                .ToList();
        }

        private SimpleKpi GetWithholdingOpenKpi(AnalyticsFilter filter)
        {
            decimal value = _repository.GetGuaranteeAmountTotal(filter);
            // Only Value and Detail are set; counts and percentages stay at 0.
            SimpleKpi kpi = new SimpleKpi
            {
                Value = value,
                Detail = "Fornecedor".i18n()
            };
            return kpi;
        }

        private SimpleKpi GetReadjustmentExpiredKpi(AnalyticsFilter filter)
        {
            SimpleKpi kpi = _repository.GetExpiredReadjustmentsCount(filter);
            CalculateContractCountPercentages(kpi);
            kpi.Detail = "não reajustados".i18n();
            return kpi;
        }

        private SimpleKpi GetContractsExpiringKpi(AnalyticsFilter filter)
        {
            // No Detail is assigned here, so it keeps whatever the repository returned.
            SimpleKpi kpi = _repository.GetContractsExpiringCount(filter);
            CalculateContractCountPercentages(kpi);
            return kpi;
        }
        /// <summary>
        /// Whole-month difference that ignores days: from January 2024 to March 2025 gives (1 × 12)
        /// + 3 − 1 = 14.
        /// </summary>
        private int GetTotalMonths(AnalyticsFilter filter)
        {
            return ((filter.DateEnd.Year - filter.DateBegin.Year) * 12)
                + filter.DateEnd.Month - filter.DateBegin.Month;
        }
        /// <summary>
        /// Returns the same repository list that GetAnalytics puts in PendingContracts, without
        /// loading the KPIs.
        /// </summary>
        public List<PendingContractQueueItem> GetPendingContracts(AnalyticsFilter filter)
        {
            return _repository.GetPendingContracts(filter);
        }
    }
}
