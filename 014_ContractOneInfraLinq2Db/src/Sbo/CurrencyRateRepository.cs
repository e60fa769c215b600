/*
 * Looks up today's exchange rate for one currency in the logged company's database, through a LINQ
 * query over the CurrencyRate table.
 */
using ContractOne.Domain.ApplicationContext;
using ContractOne.Domain.Integrity;
using ContractOne.Domain.Sbo;
using ContractOne.Infra.Linq2Db.Databases;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Linq2Db.Sbo
{
    public class CurrencyRateRepository : BaseRepository<CurrencyRate>, ICurrencyRateRepository
    {
        private readonly ILoggedCompany _loggedCompany;
        public CurrencyRateRepository(ITransactionControl transactionControl,
                                        IMappingCache mappingCache,
                                        ILoggedCompany loggedCompany) : base(transactionControl, mappingCache)
        {
            _loggedCompany = loggedCompany;
        }
        public CurrencyRate? GetCurrencyRate(string currency)
        {
            // The date is taken once from the local clock, before the query runs. It is compared
            // with the date part of RateDate, so a rate stored with a time of day still matches.
            // With no rate for today, the result is null.
            var dateNow = DateTime.Now.Date;
            return Execute<CurrencyRate?>(_loggedCompany.CompanyDb, (db) =>
             {
                 return (from c in GetTable<CurrencyRate>(db)
                         where c.RateDate.Date == dateNow && c.Currency == currency
                         select c).FirstOrDefault();
             });
        }


        protected override void DefineStructure(FluentMappingBuilder fluentMappingBuilder)
        {
        }
    }
}
