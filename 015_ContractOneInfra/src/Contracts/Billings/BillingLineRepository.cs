/*
 * Exposes lookup by Id, insert and update for billing lines as thin wrappers over BaseRepository;
 * each write passes null as the base method's second argument.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.Billings.BillingLines;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.Billings;

public class BillingLineRepository(IConnectionControl connectionControl) : BaseRepository<BillingLine>(connectionControl),
    IBillingLineRepository
{
    public BillingLine Get(int id) => GetRecordBy(x => x.Id == id);
    public void Add(BillingLine billingLine) => Add(billingLine, null);

    public void Update(BillingLine billingLine) => Update(billingLine, null);

    /// <summary>
    /// Registers nothing in the fluent builder, so no table name, key or ignored property is set
    /// here for BillingLine.
    /// </summary>
    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    { }
}
