/*
 * Reads, adds and updates purchase tax model user rows through the base repository. The lookup by
 * id uses the predicate that PurchaseTaxModelUserFilter.GetById builds.
 */
using ContractOne.Domain;
using ContractOne.Domain.Settings.TaxModelUsers;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Settings.TaxModelUsers;

public class PurchaseTaxModelUserRepository(IConnectionControl connectionControl) :
    BaseRepository<PurchaseTaxModelUser> (connectionControl), IPurchaseTaxModelUserRepository
{
    public PurchaseTaxModelUser? Get(int id) => GetRecordBy(PurchaseTaxModelUserFilter.GetById(id));

    /// <summary>
    /// Passes null as the second argument of the base Add, as the other write wrappers here do.
    /// </summary>
    public void Add(PurchaseTaxModelUser purchaseTaxModelUser) => Add(purchaseTaxModelUser, null);

    public void Update(PurchaseTaxModelUser purchaseTaxModelUser) => Update(purchaseTaxModelUser, null);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
