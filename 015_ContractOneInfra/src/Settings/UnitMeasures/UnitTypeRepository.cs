/*
 * Lists unit types through the base repository's GetAll and adds no fluent mapping of its own.
 */
using ContractOne.Domain;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.UnitMeasures;

public class UnitTypeRepository(IConnectionControl connectionControl) : BaseRepository<UnitType>(connectionControl), IUnitTypeRepository
{
    public IEnumerable<UnitType> GetAll()
    {
        // Passes null as the only argument of the base GetAll.
        return GetAll(null);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
