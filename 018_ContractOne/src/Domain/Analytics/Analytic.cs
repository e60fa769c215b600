/*
 * Container for one analytics response: count and amount KPIs, customer and supplier financial
 * KPIs, a month-by-month cash-flow series and the pending-contract queue, all filled by
 * AnalyticService.GetAnalytics.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Analytics
{
    public class Analytic
    {
        public SimpleKpi ActiveContractsKpi { get; set; }
        public SimpleKpi ActiveBalanceKpi { get; set; }

        public FinancialKpi ClientRevenueKpi { get; set; }
        public FinancialKpi SupplierProvisionKpi { get; set; }

        public SimpleKpi MeasurementPendingKpi { get; set; }
        public SimpleKpi WithholdingOpenKpi { get; set; }
        public SimpleKpi ReadjustmentExpiredKpi { get; set; }
        public SimpleKpi ContractsExpiringKpi { get; set; }

        public List<CashFlowPoint> CashFlow { get; set; }
        public List<PendingContractQueueItem> PendingContracts { get; set; }
    }
}
