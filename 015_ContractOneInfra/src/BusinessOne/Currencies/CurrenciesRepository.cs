/*
 * Lists all currencies from the OCRN table: GetAllCurrencies forwards to the inherited GetAll, and
 * the mapping override supplies the table name.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Currencies;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.BusinessOne.Currencies
{
  public class CurrenciesRepository : BaseRepository<Currency>, ICurrenciesRepository
  {
    public CurrenciesRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<Currency> GetAllCurrencies()
    {
      // No base prefix is needed here, since this method has a different name and GetAll resolves
      // to the inherited one.
      return GetAll();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      string tableName = "OCRN";
      fluentMappingBuilder
        .Entity<Currency>()
        .HasTableName(tableName);
    }
  }
}
