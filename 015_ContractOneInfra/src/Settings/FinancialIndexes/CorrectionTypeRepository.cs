/*
 * Returns every CorrectionType record through the base repository's parameterless GetAll and adds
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
  public class CorrectionTypeRepository : BaseRepository<CorrectionType>, ICorrectionTypeRepository
  {
    public CorrectionTypeRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<CorrectionType> GetCorrectionTypes()
    {
      return GetAll();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
