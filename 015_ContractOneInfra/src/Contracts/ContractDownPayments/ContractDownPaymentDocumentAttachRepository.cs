/*
 * Reads and writes down-payment document attachment records through the shared base repository,
 * whose table mapping is set up in DefineMappingScheme. The public add, update and remove methods
 * each forward the entity to a base overload with null as the extra argument. The lookups build a
 * predicate either on Id or on the parent document id.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractDownPayments;

public class ContractDownPaymentDocumentAttachRepository : BaseRepository<ContractDownPaymentDocumentAttach>, IContractDownPaymentDocumentAttachRepository
{
    public readonly IContractRepository _contractRepository;

    public ContractDownPaymentDocumentAttachRepository(IConnectionControl connectionControl, IContractRepository contractRepository) : base(connectionControl)
    {
        _contractRepository = contractRepository;
    }

    public int Add(ContractDownPaymentDocumentAttach contractDownPayment)
    {
        // Passes back the int produced by the base Add as it stands.
        return Add(contractDownPayment, null);
    }

    public void Remove(ContractDownPaymentDocumentAttach contractDownPayment)
    {
        // Remove takes the null first and the entity second, which is the reverse of Add and
        // Update.
        Remove(null, contractDownPayment);
    }

    public void Update(ContractDownPaymentDocumentAttach contractDownPayment)
    {
        Update(contractDownPayment, null);
    }

    public List<ContractDownPaymentDocumentAttach> GetAll()
    {
        return GetAll(null);
    }

    public ContractDownPaymentDocumentAttach GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public List<ContractDownPaymentDocumentAttach> GetByContractDownPaymentAttachDocumentId(int contractDownPaymentDocumentId)
    {
        // Returns every attachment whose ContractDownPaymentDocumentId equals the argument.
        return GetListBy(x => x.ContractDownPaymentDocumentId == contractDownPaymentDocumentId);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // The table name is the add-on prefix applied to the class name. Archives is left out of
        // the column mapping, so it is neither read from nor written to the table.
        var nameClassTable = AddonHelper.AddonPrefix(nameof(ContractDownPaymentDocumentAttach));
        fluentMappingBuilder.Entity<ContractDownPaymentDocumentAttach>().HasTableName(nameClassTable)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
            .Ignore(x => x.Archives);
    }
}
