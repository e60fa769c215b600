/*
 * Reads county rows from table OCNT through the base repository, either all of them or only those
 * whose State equals a given code.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.Counties;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;


namespace ContractOne.Infra.BusinessOne.Counties
{
  public class CountyRepository : BaseRepository<County>, ICountyRepository
  {
    public CountyRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public IEnumerable<County> GetAll()
    {
      // The base prefix is required, since an unqualified GetAll() resolves to this same method
      // and would recurse.
      return base.GetAll();
    }

    public IEnumerable<County> GetAllByStateCode(string stateCode)
    {
      return GetListBy(x => x.State == stateCode);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      string tableName = "OCNT";
      fluentMappingBuilder
         .Entity<County>()
          .HasTableName(tableName);
    }
  }
}
