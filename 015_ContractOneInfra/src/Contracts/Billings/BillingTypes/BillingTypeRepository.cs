/*
 * Reads billing types through BaseRepository, returning either the full set or the single record
 * whose ID matches.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.Billings.BillingTypes;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.Billings.BillingTypes;

public class BillingTypeRepository(IConnectionControl connectionControl)
    : BaseRepository<BillingType>(connectionControl), IBillingTypeRepository
{
    public IEnumerable<BillingType> GetAll() => GetAll(null);

    /// <summary>
    /// Filters on the entity's upper-case ID property, not the Id spelling the neighbouring
    /// repositories use.
    /// </summary>
    public BillingType GetById(int id) => GetRecordBy(x => x.ID == id);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
