/*
 * Stores the installments attached to a contract additive line, mapped onto the add-on-prefixed
 * table named after the entity. Reads return every installment for one additive line, while add,
 * update and remove go through BaseRepository.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractAdditives;

public class InstallmentContractAdditiveRepository(IConnectionControl connectionControl)
    : BaseRepository<InstallmentContractAdditive>(connectionControl), IInstallmentContractAdditiveRepository
{
    public void Add(InstallmentContractAdditive contractAdditiveHist) => Add(contractAdditiveHist, null);

    public List<InstallmentContractAdditive> GetAllInstallmentContractAdditive(int contractAdditiveLineId) 
        => GetListBy(x => x.ContractAdditiveLineId == contractAdditiveLineId);

    /// <summary>
    /// The base Remove takes its entities as a sequence in the second position, after the null
    /// argument, so the single entity is wrapped in a collection expression.
    /// </summary>
    public void Remove(InstallmentContractAdditive contractAdditiveHist) => Remove(null, [contractAdditiveHist]);

    public void Update(InstallmentContractAdditive contractAdditiveHist) => Update(contractAdditiveHist, null);

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var nomeObjeto = AddonHelper.AddonPrefix(nameof(InstallmentContractAdditive));

        // Id is an identity column, so the database assigns it on insert. BillingTypeEnum and
        // RecurrenceTypeEnum are excluded from column mapping and are never read from or written
        // to the table.
        fluentMappingBuilder.Entity<InstallmentContractAdditive>()
            .HasTableName(nomeObjeto)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.BillingTypeEnum)
            .Ignore(x => x.RecurrenceTypeEnum);
    }
}
