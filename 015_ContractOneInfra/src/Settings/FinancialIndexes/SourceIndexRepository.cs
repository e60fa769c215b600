/*
 * Returns every SourceIndex record through the base repository's parameterless GetAll and adds no
 * filter, sort or fluent mapping rules, so rows come back exactly as that call yields them.
 */
using ContractOne.Domain;
using ContractOne.Domain.Helper;
using ContractOne.Domain.Security.Settings.FinancialIndexes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.Settings.FinancialIndexes
{
  public class SourceIndexRepository : BaseRepository<SourceIndex>, ISourceIndexRepository
  {
    public SourceIndexRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<SourceIndex> GetAllSourceIndices()
    {
      return GetAll();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
