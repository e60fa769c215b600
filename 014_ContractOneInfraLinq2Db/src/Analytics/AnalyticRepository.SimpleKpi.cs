/*
 * Computes one row of KPIs for active contracts: counts and summed balances, split between
 * customer and provider contract types and narrowed by fields of AnalyticsFilter. The query is
 * built in the callback passed to Execute with the logged company's database.
 */
#region

using ContractOne.Domain.Analytics;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Enums;
using ContractOne.Infra.Linq2Db.Databases;
using MeldeVel.Infra.Tipos.Extensoes;
using LinqToDB;

#endregion

namespace ContractOne.Infra.Linq2Db.Analytics
{
    public partial class AnalyticRepository : BaseRepository<Contract>, IAnalyticRepository
    {
        public SimpleKpi GetSimpleKpi(AnalyticsFilter filter)
        {
            // The enum codes are read once here and reused in the type filter and in each
            // conditional sum.
            var customerType = ContractTypeEnum.Customer.Code();
            var providerType = ContractTypeEnum.Provider.Code();

            return Execute(_loggedCompany.CompanyDb, db =>
            {
                var contractLines = GetTable<ContractLine>(db);
                // Grouping on a constant puts every matching contract in one group, so each Sum
                // gives one total; e.g. customer balances 10 and 5 give CustomerCount 2,
                // CustomerBalance 15.
                var kpi = GetContractQuery(db)
                    .Where(contract => contract.ContractStatusId == ContractStatusEnum.Active.Code())
                    .Where(contract => contract.ContractTypeId == customerType ||
                                       contract.ContractTypeId == providerType)
                    .WhereIf(filter.ContractType != 0, contract => contract.ContractTypeId == filter.ContractType.Code())
                    .WhereIf(filter.BranchId != 0, contract => contract.CompanyId == filter.BranchId)
                    .WhereIf(filter.ContractId != 0, contract => contract.Id == filter.ContractId)
                    .GroupBy(_ => 1)
                    .Select(contracts => new SimpleKpi
                    {
                        CustomerCount = contracts.Sum(contract => contract.ContractTypeId == customerType ? 1 : 0),

                        ProviderCount = contracts.Sum(contract => contract.ContractTypeId == providerType ? 1 : 0),

                        CustomerBalance = contracts.Sum(contract => contract.ContractTypeId == customerType ? contract.Balance : 0),

                        ProviderBalance = contracts.Sum(contract => contract.ContractTypeId == providerType ? contract.Balance : 0)
                    })
                    .FirstOrDefault();

                // When nothing matches there is no group, FirstOrDefault yields null, and a new
                // SimpleKpi is returned instead.
                return kpi ?? new SimpleKpi();
            });
        }
    }
}
