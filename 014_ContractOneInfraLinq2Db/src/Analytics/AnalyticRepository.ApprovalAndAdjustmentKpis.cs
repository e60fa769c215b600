/*
 * Computes dashboard KPIs for measurements pending approval and for expired readjustments, each
 * returned as a SimpleKpi. Every method starts from a shared helper query (pending approvals or
 * expired readjustments) taken from a fresh data context, projects the fields it needs, then
 * counts per contract type. The contract type id is compared against the filter's CustomerType and
 * ProviderType to split customer from provider counts, and an empty result yields zeros.
 */
namespace ContractOne.Infra.Linq2Db.Analytics;

using MeldeVel.Infra.Tipos.Extensoes;
using Databases;
using Domain.Analytics;
using Domain.Contracts;
using Domain.Contracts.FinancialIndexes;
using Domain.Readjustments;
using LinqToDB;
using System.Data;

public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
{
    public SimpleKpi GetMeasurementsPendingApproval(AnalyticsFilter filter, List<string> userNames)
    {
        var db = GetDataContext();

        // Each filter is applied only when its value is non-zero, so zero means no restriction.
        // Distinct over id, total, contract and type keeps a measurement that appears on several
        // helper rows from being counted or summed twice.
        var query = GetPendingMeasurementApprovalsQuery(db, userNames)
            .WhereIf(filter.ContractId != 0, x => x.Contract.Id == filter.ContractId)
            .WhereIf(filter.BranchId != 0, x => x.Contract.CompanyId == filter.BranchId)
            .WhereIf(filter.ContractType.Code() != 0, x => x.Contract.ContractTypeId == filter.ContractType.Code())
            .Select(x => new
            {
                x.Measurement.Id,
                x.Measurement.DocTotal,
                ContractId = x.Contract.Id,
                x.Contract.ContractTypeId
            })
            .Distinct();

        // Grouping on the constant 1 puts every row in one group, so the count, sum and distinct
        // contract counts come back as a single row. Example: measurements of 100 and 50 on one
        // customer contract give Quantity 2, Total 150, CustomerCount 1. With no rows,
        // FirstOrDefault returns null.
        var result = query
            .GroupBy(x => 1, (key, grouping) => new
            {
                Quantity = grouping.Count(),
                Total = grouping.Sum(m => m.DocTotal),
                CustomerCount = grouping.Where(m => m.ContractTypeId == filter.CustomerType).Select(m => m.ContractId).Distinct().Count(),
                ProviderCount = grouping.Where(m => m.ContractTypeId == filter.ProviderType).Select(m => m.ContractId).Distinct().Count()
            })
            .FirstOrDefault();

        // The null fallbacks turn the no-rows case into an all-zero KPI.
        return new SimpleKpi
        {
            Value = result?.Total ?? 0,
            Count = result?.Quantity ?? 0,
            CustomerCount = result?.CustomerCount ?? 0,
            ProviderCount = result?.ProviderCount ?? 0
        };
    }

    public SimpleKpi GetAdjustmentsExpired(AnalyticRequestFilter filter)
    {
        var db = this.GetDataContext();
        // The helper query receives the nested filter, while the type comparisons below use the
        // outer request's CustomerType and ProviderType.
        var query = GetExpiredReadjustmentsQuery(db, filter.Filter);
      
        // Distinct reduces the rows to one per contract, so the counts are of contracts rather
        // than readjustments. Example: customer contract A with two expired readjustments plus
        // provider contract B gives Count 2, CustomerCount 1, ProviderCount 1.
        var result = query
            .Select(x => new
            {
                x.Contract.Id,
                x.Contract.ContractTypeId
            })
            .Distinct()
            .GroupBy(x => 1, (key, contracts) => new
            {
                Count = contracts.Count(),
                CustomerCount = contracts.Sum(contract => contract.ContractTypeId == filter.CustomerType ? 1 : 0),
                ProviderCount = contracts.Sum(contract => contract.ContractTypeId == filter.ProviderType ? 1 : 0)
            })
            .FirstOrDefault();

        return new SimpleKpi
        {
            Count = result?.Count ?? 0,
            CustomerCount = result?.CustomerCount ?? 0,
            ProviderCount = result?.ProviderCount ?? 0
        };
    }

    public SimpleKpi GetValuesOfAdjusments(AnalyticsFilter filter, bool considerCalculatedQuantityWhenReleasing, ITable<FinancialIndex> financialIndexes)
    {
        var db = GetDataContext();

        var query = GetExpiredReadjustmentsQuery(db, filter);
        // The rows are materialised with ToList, and the counts are then computed in memory.
        var readjustments = query
            .Select(x => new
            {
                x.Contract.ContractTypeId,
                x.Contract.Id,
                x.Readjustment.ReadjustmentApply,
                x.Contract.CompanyId,
                x.Contract.ReferenceDate,
                x.Readjustment.BasedOnPurchaseOrder,
                x.Readjustment.FinancialIndexId
            })
             .Select(data => new
             {
                 data.ContractTypeId,
                 data.Id,
                 data.CompanyId,
                 Quantity = (int)data.ReadjustmentApply.Value,
                 data.ReferenceDate,
                 data.BasedOnPurchaseOrder,
                 data.FinancialIndexId,
                 FinancialIndex = financialIndexes.FirstOrDefault(indexes => indexes.Id == data.FinancialIndexId)
             })
             .Select(data => new
             {
                 data.ContractTypeId,
                 data.Id,
                 data.CompanyId,
                 data.Quantity,
                 data.ReferenceDate,
                 data.BasedOnPurchaseOrder
             })
            .ToList();

        // Each count deduplicates contract ids, so a contract with several expired readjustments
        // counts once. Value is left at its default.
        return new SimpleKpi()
        {
            Count = readjustments.Select(x => x.Id).Distinct().Count(),
            CustomerCount = readjustments.Where(x => x.ContractTypeId == filter.CustomerType).Select(x => x.Id).Distinct().Count(),
            ProviderCount = readjustments.Where(x => x.ContractTypeId == filter.ProviderType).Select(x => x.Id).Distinct().Count()
        };
    }
}
