/*
 * Gives read-only access to classification provision types: either the full set or one record by
 * id through the base GetById overload.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ClassificationProvisionTypes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ClassificationProvisionTypes;

public class ClassificationProvisionTypeRepository(IConnectionControl connectionControl)
    : BaseRepository<ClassificationProvisionType>(connectionControl)
    , IClassificationProvisionTypeRepository
{
    public List<ClassificationProvisionType> GetAll() => GetAll(null);

    /// <summary>
    /// Forwards to the base overload that takes an id and a string, with the string fixed here to
    /// empty, so callers cannot supply that second value.
    /// </summary>
    public ClassificationProvisionType GetById(int id) => GetById(id, "");

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
