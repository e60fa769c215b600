/*
 * Builds two analytics results over contracts whose conclusion date falls inside the filter's day
 * range: a summary KPI with value, balance and count totals split by customer and provider type,
 * and a queue of individual contracts with their day counts. Both public methods start from
 * GetContractsExpiringQuery and collapse its rows into a single group, so the aggregates run as
 * one query. GetBudgetItemQuery applies a similar contract-type and group filter to budget items
 * and also gathers every match under one key.
 */
using System.Linq.Expressions;
using ContractOne.Common.Localizations;
using ContractOne.Domain.Analytics;
using ContractOne.Domain.Budgets;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Invoices;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using SAPbobsCOM;

namespace ContractOne.Infra.Linq2Db.Analytics;

public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
{
    /// <summary>
    /// A null ContractTypeId or GroupId in the filter turns that condition off. Grouping by the
    /// constant 1 puts every matching budget item into one group, so a caller can aggregate across
    /// all of them.
    /// </summary>
    private IQueryable<IGrouping<int, BudgetItem>> GetBudgetItemQuery(DataConnection db, AnalyticsFilter filter)
    {
        return db.GetTable<BudgetItem>()
                 .Where(b => filter.ContractTypeId == null || b.Budget!.Contract!.ContractTypeId == filter.ContractTypeId)
                 .Where(b => filter.GroupId == null || b.Budget!.Contract!.Group!.ContractGroupId == filter.GroupId)
                 .GroupBy(b => 1);
    }

    private IQueryable<Contract> GetContractsExpiringQuery(DataConnection db, AnalyticsFilter filter)
    {
        // VersionEnd being null selects the current version of each contract. The contract type is
        // compared without a null check, unlike the group id, and the date range is inclusive at
        // both ends.
        var items = db.GetTable<Contract>()
                      .Where(c => c.VersionEnd == null)
                      .Where(c => c.ContractTypeId == filter.ContractTypeId)
                      .Where(c => c.ExpirationFlag == BoYesNoEnum.tYES)
                      .Where(c => filter.GroupId == null || c.GroupId == filter.GroupId)
                      .Where(c => c.DateConclusion >= filter.BeginOfDay && c.DateConclusion <= filter.EndOfDay)
                      .Where(c => c.DeletedFlag != BoYesNoEnum.tYES);

        return items;
    }

    public SimpleKpi GetCustomerKpi(AnalyticsFilter filter)
    {
        using var db      = GetDataConnection();
        
        var customerType = (int)ContractTypeEnum.Customer;
        var providerType = (int)ContractTypeEnum.Provider;
        
        // Every row already has the filter's contract type, so at most one of the customer or
        // provider breakdowns can be nonzero. For example, a Customer filter matching 3 contracts
        // gives CustomerCount 3 and ProviderCount 0. When nothing matches there is no group,
        // FirstOrDefault returns null, and an empty SimpleKpi with Count 0 is returned.
        var items = GetContractsExpiringQuery(db, filter)
                    .GroupBy(contract => 1)
                    .Select(contracts => new SimpleKpi
                                         {
                                             Value = contracts.Sum(contract => contract.CurrentValue),
                                             Balance = contracts.Sum(contract => contract.Balance),
                                             Count = contracts.Count(),
                                             CustomerValue = contracts.Sum(contract => contract.ContractTypeId == customerType ? contract.CurrentValue : 0),
                                             CustomerBalance = contracts.Sum(contract => contract.ContractTypeId == customerType ? contract.Balance : 0),
                                             CustomerCount = contracts.Sum(contract => contract.ContractTypeId == customerType ? 1 : 0),
                                             ProviderValue = contracts.Sum(contract => contract.ContractTypeId == providerType ? contract.CurrentValue : 0),
                                             ProviderBalance = contracts.Sum(contract => contract.ContractTypeId == providerType ? contract.Balance : 0),
                                             ProviderCount = contracts.Sum(contract => contract.ContractTypeId == providerType ? 1 : 0),
                                         })
                    .FirstOrDefault() ?? new SimpleKpi();
        
        // The count fills the {0} placeholder of the localized text.
        items.Detail = "{0} contratos vencendo nos próximos 90 dias".i18n(items.Count);
        

        return items;
    }

    public IEnumerable<PendingContractQueueItem> GetExpiringContracts(AnalyticsFilter filter)
    {
        // The reference is yesterday at midnight, so DaysStopped counts from yesterday. A contract
        // concluding today gives 1, and one concluding tomorrow gives 2.
        var referenceDate = DateTime.Now.Date.AddDays(-1);
        using var db = GetDataConnection();
        
        var items = GetContractsExpiringQuery(db, filter)
                    .GroupBy(contract => 1)
                    .Select(contracts => new
                                         {
                                             Count = contracts.Count(),
                                             ContractData = contracts.Select(contract => new
                                                                   {
                                                                       contract.Id,
                                                                       contract.CardName,
                                                                       contract.DateConclusion,
                                                                       contract.CurrentValue
                                                                   })
                                         });

        // ToList runs the grouped query while the connection is open. SelectMany then flattens the
        // single group's rows back into one list, and an empty result gives an empty sequence. The
        // final Select is deferred, so the mapping and the i18n call run only when the caller
        // enumerates, after the connection has been disposed but on data already in memory.
        var result = items.ToList();
        
        return result.SelectMany(x => x.ContractData.Select(c => new
                                                                 {
                                                                     c.Id,
                                                                     c.CardName,
                                                                     c.DateConclusion,
                                                                     c.CurrentValue
                                                                 }))
                     .ToList()
                     .Select(x => new PendingContractQueueItem
                                  {
                                      ContractNumber = x.Id.ToString(),
                                      Name           = x.CardName,
                                      PendingType    = "Vencendo em 90 dias".i18n(),
                                      DaysStopped    = (x.DateConclusion.Date - referenceDate).Days,
                                      Value          = x.CurrentValue,
                                  });
    }
}
