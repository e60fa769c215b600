/*
 * Reads and writes contract history records through the shared base repository. Writes forward the
 * entity to base overloads with null, and lookups go either by Id or by contract. The mapping
 * excludes the history-source enum from the stored columns.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractHistories;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractHistories;

public class ContractHistRepository : BaseRepository<ContractHist>, IContractHistRepository
{
    public ContractHistRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(ContractHist contractHist)
    {
        Add(contractHist, null);
    }


    public void Remove(ContractHist contractHist)
    {
        // Argument order is the reverse of Add and Update: null first, entity second.
        Remove(null, contractHist);
    }

    public List<ContractHist> GetByContractId(int contractId)
    {
        // Returns all history entries whose ContractId matches the argument.
        return GetListBy(x => x.ContractId == contractId);
    }

    public ContractHist GetByKey(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public void Update(ContractHist contractHist)
    {
        Update(contractHist, null);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // HistSourceEnum is excluded from the mapping, so it is not stored as a column.
        var nameClassTable = AddonHelper.AddonPrefix(nameof(ContractHist));
        fluentMappingBuilder.Entity<ContractHist>().HasTableName(nameClassTable)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id)
            .Ignore(x => x.HistSourceEnum);
    }
}
