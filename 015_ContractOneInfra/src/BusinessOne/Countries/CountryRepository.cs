/*
 * Exposes every row of the OCRY country table through the base repository, and DefineMappingScheme
 * binds the Country entity to that table name.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Countries;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.BusinessOne.Countries
{
  public class CountryRepository : BaseRepository<Country>, ICountryRepository
  {
    public CountryRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public IEnumerable<Country> GetAll()
    {
      // The base prefix keeps this call from resolving to this same method.
      return base.GetAll();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      string tableName = "OCRY";
      fluentMappingBuilder
        .Entity<Country>()
        .HasTableName(tableName);
    }
  }
}
