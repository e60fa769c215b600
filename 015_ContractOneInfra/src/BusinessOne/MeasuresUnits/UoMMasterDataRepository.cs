/*
 * Finds a unit-of-measure record by UomCode, passing a predicate from UoMMasterDataFilter to the
 * base repository's GetRecordBy.
 */
using ContractOne.Domain.BusinessOne.MeasuresUnits;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using ContractOne.Domain;

namespace ContractOne.Infra.BusinessOne.MeasuresUnits
{
    public class UoMMasterDataRepository : BaseRepository<UoMMasterData>, IUoMMasterDataRepository
  {
    public UoMMasterDataRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }
    public UoMMasterData GetUnitMeasureByUomCode(string uomCode)
    {
      return GetRecordBy(UoMMasterDataFilter.GetUnitMeasureByUomCode(uomCode));
    }

    /// <summary>
    /// Adds no fluent configuration, unlike the sibling repositories, which each set a table name
    /// here.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {

    }
  }
}
