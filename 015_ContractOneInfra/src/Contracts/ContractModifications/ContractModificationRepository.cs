/*
 * Reads and writes contract modification records through the shared base repository. It lists
 * modifications by contract, newest first, and counts them by Id. Besides the modification's own
 * table, its mapping step also registers the Contract, CompanySource and BusinessPartner entities
 * on the same builder. Writes forward the entity to base overloads with null, and lookups pass
 * null explicitly as the extra argument.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.businessPartners;
using ContractOne.Domain.Company;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractModification;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractModifications;

public class ContractModificationRepository : BaseRepository<ContractModification>, IContractModificationRepository
{
    public ContractModificationRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public int Add(ContractModification ContractModification)
    {
        return Add(ContractModification, null);
    }

    public IEnumerable<ContractModification> GetAll()
    {
        return GetAll(null);
    }

    public List<ContractModification> GetAllContractModificationByContractId(int contractId)
    {
        // Returns every modification whose ContractId matches the argument.
        return GetListBy(x => x.ContractId == contractId, null);
    }

    public ContractModification GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id, null);
    }

    public void Remove(ContractModification ContractModification)
    {
        // Remove takes null first and the entity second, the reverse of Add and Update.
        Remove(null, ContractModification);
    }

    public void Update(ContractModification ContractModification)
    {
        Update(ContractModification, null);
    }

    public int CountBy(int Id)
    {
        // Counts the rows whose Id equals the argument inside the base GetWithTable callback.
        // Because Id is the primary key, the result is 0 or 1.
        return GetWithTable(tabela =>
        {
            var count = tabela.Count(x => x.Id == Id);
            return count;
        }, null);
    }

    public List<ContractModification> GetByDocIdAndIdModification(int id)
    {
        // The contract's modifications, newest first. The domain's copy of the modification has no
        // contract reference or start date to load or sort by, so it sorts by its creation date.
        return Get(bdm => GetTable(bdm)
            .Where(x => x.ContractId == id)
            .OrderByDescending(x => x.CreateDate)
            .ToList());
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        var nameClassTable = AddonHelper.AddonPrefix(nameof(ContractModification));
        // Seven properties are kept out of the column mapping: the four enums, AlternateNumber,
        // Currency and CompanyName. They are neither read from nor written to the modification
        // table.
        fluentMappingBuilder.Entity<ContractModification>().HasTableName(nameClassTable)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
            .Ignore(x => x.StatusEnum)
            .Ignore(x => x.ContractTypeEnum)
            .Ignore(x => x.ApprovalByEnum)
            .Ignore(x => x.CreatedByEnum)
            .Ignore(x => x.AlternateNumber)
            .Ignore(x => x.Currency)
            .Ignore(x => x.CompanyName)
            ;


        // Contract, CompanySource and the business partner are mapped here as well.
        var nameClassContract = AddonHelper.AddonPrefix(nameof(Contract));
        // Contract follows the same pattern, with a prefixed table name and Id as its identity
        // primary key.
        fluentMappingBuilder.Entity<Contract>().HasTableName(nameClassContract)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id);

        var nameClassCompanySource = AddonHelper.AddonPrefix(nameof(CompanySource));
        // CompanySource gets a prefixed table name and Id as its primary key, with no identity
        // declared.
        fluentMappingBuilder.Entity<CompanySource>().HasTableName(nameClassCompanySource)
            .HasPrimaryKey(x => x.Id).HasPrimaryKey(x => x.Id);

        // BusinessPartner uses a fixed, unprefixed table name and declares no key.
        var nameClassBusinessPartner = "OCRD";
        fluentMappingBuilder.Entity<BusinessPartner>().HasTableName(nameClassBusinessPartner);
    }
}
