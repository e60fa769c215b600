/*
 * Answers whether any stock patrimony row in the logged company's database uses a given warehouse
 * code. The query runs through the base repository's Execute and GetTable.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Contracts.Patrimony;
using ContractOne.Domain.Integrity;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Contracts.Patrimony
{
    public class StockPatrimonyRepository(ITransactionControl transactionControl, IMappingCache mappingCache, ILoggedCompany loggedCompany)
        : BaseRepository<StockPatrimony>(transactionControl, mappingCache), IStockPatrimonyRepository
    {
        private readonly ILoggedCompany _loggedCompany = loggedCompany;

        public bool ExistAnyDeposit(string whscode)
        {
            return Execute(_loggedCompany.CompanyDb, db =>
            {
                // The projection does not affect the result. Any only tests whether a row exists
                // with this WhsCode, and the comparison is an exact match on the string passed in.
                var stockPatrimonies = GetTable<StockPatrimony>(db)
                    .Where(sp => sp.WhsCode == whscode)
                    .Select(sp => new
                    {
                        sp.Id,
                        sp.WhsCode,
                        sp.WhsName
                    });
                // Any is applied to the query, so it runs as an existence check rather than
                // loading the matching rows.
                return stockPatrimonies.Any();
            });
        }

        /// <summary>
        /// Adds no fluent mappings for stock patrimony.
        /// </summary>
        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
