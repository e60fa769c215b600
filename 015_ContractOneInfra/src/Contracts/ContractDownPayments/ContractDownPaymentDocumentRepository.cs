/*
 * Reads and writes down-payment document records through the shared base repository. Its structure
 * matches the attachment repository: each write forwards the entity to a base overload with null,
 * and each lookup is a single predicate. The table mapping is set up in DefineMappingScheme.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractDownPayments;

public class ContractDownPaymentDocumentRepository : BaseRepository<ContractDownPaymentDocument>, IContractDownPaymentDocumentRepository
{
    public readonly IContractRepository _contractRepository;

    public ContractDownPaymentDocumentRepository(IConnectionControl connectionControl, IContractRepository contractRepository) : base(connectionControl)
    {
        _contractRepository = contractRepository;
    }

    public int Add(ContractDownPaymentDocument contractDownPayment)
    {
        return Add(contractDownPayment, null);
    }

    public void Remove(ContractDownPaymentDocument contractDownPayment)
    {
        // Here the null goes first and the entity second, the reverse of Add and Update.
        Remove(null, contractDownPayment);
    }

    public void Update(ContractDownPaymentDocument contractDownPayment)
    {
        Update(contractDownPayment, null);
    }

    public List<ContractDownPaymentDocument> GetAll()
    {
        return GetAll(null);
    }

    public ContractDownPaymentDocument GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public List<ContractDownPaymentDocument> GetContractDownPayment(int contractDownPaymentId)
    {
        // Filters on the entity's ContractDownPaymentDocumentId property, comparing it with the
        // value passed in as contractDownPaymentId.
        return GetListBy(x => x.ContractDownPaymentDocumentId == contractDownPaymentId);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // Unlike the attachment mapping, no property is excluded here, so only the prefixed table
        // name and the identity key on Id are declared.
        var nameClassTable = AddonHelper.AddonPrefix(nameof(ContractDownPaymentDocument));
        fluentMappingBuilder.Entity<ContractDownPaymentDocument>().HasTableName(nameClassTable)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id);
    }
}
