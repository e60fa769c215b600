/*
 * Reads and writes guarantee payment records through the shared base repository, using its add,
 * update, remove and predicate-lookup helpers. The entity type is written with its full namespace
 * on every use. Lookups go either by Id or by contract, and the table mapping is set up in
 * DefineMappingScheme.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractGuaranteePayments;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractGuaranteePayments;

public class ContractGuaranteePaymentRepository : BaseRepository<Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment>,
    IContractGuaranteePaymentRepository
{
    public ContractGuaranteePaymentRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// Add returns nothing here, whereas the down-payment repositories return the int from the base
    /// Add.
    /// </summary>
    public void Add(Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment contractDownPayment)
    {
        Add(contractDownPayment, null);
    }

    public void Remove(Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment contractDownPayment)
    {
        // The null goes first for Remove and second for Add and Update.
        Remove(null, contractDownPayment);
    }

    public void Update(Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment contractDownPayment)
    {
        Update(contractDownPayment, null);
    }

    public List<Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment> GetAllByContractId(int contractId)
    {
        // Returns every guarantee payment whose ContractId matches the argument, so one contract
        // can yield several rows.
        return GetListBy(x => x.ContractId == contractId);
    }

    public Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }


    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var nameClassTable = AddonHelper.AddonPrefix(nameof(Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment));
        // The table name comes from the add-on prefix and the class name, with Id as the identity
        // key. The approver enum property is not stored as a column.
        fluentMappingBuilder.Entity<Domain.Contracts.ContractGuaranteePayments.ContractGuaranteePayment>().HasTableName(nameClassTable)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
            .Ignore(x => x.ApprovalByEnum);
    }
}
