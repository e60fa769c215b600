/*
 * Returns every IndexCategory record through the base repository's parameterless GetAll and adds
 * no filter, sort or fluent mapping rules of its own, so rows come back exactly as that call
 * yields them.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Settings.FinancialIndexes
{
  public class IndexCategoryRepository : BaseRepository<IndexCategory>, IIndexCategoryRepository
  {
    public IndexCategoryRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<IndexCategory> GetAllIndexCategories()
    {
      return GetAll();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
