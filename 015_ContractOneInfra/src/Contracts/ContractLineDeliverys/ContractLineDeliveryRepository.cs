/*
 * Reads and writes contract line delivery records through the shared base repository. Writes
 * forward the entity with null, and the single lookup lists deliveries by contract. No lookup by
 * Id is defined.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts.ContractLineDeliverys;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.Contracts.ContractLineDeliverys;

public class ContractLineDeliveryRepository : BaseRepository<ContractLineDelivery>, IContractLineDeliveryRepository
{
    public ContractLineDeliveryRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(ContractLineDelivery contractLineDelivery)
    {
        Add(contractLineDelivery, null);
    }

    public List<ContractLineDelivery> GetAllContractLineDeliveriesByContractId(int contractId)
    {
        // Returns every delivery whose ContractId matches the argument.
        return GetListBy(x => x.ContractId == contractId);
    }


    public void Remove(ContractLineDelivery contractLineDelivery)
    {
        // As with the other repositories, Remove puts the null before the entity.
        Remove(null, contractLineDelivery);
    }

    public void Update(ContractLineDelivery contractLineDelivery)
    {
        Update(contractLineDelivery, null);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        // Only the prefixed table name and the identity key on Id are mapped. No property is
        // excluded.
        var nameClassTable = AddonHelper.AddonPrefix(nameof(ContractLineDelivery));
        fluentMappingBuilder.Entity<ContractLineDelivery>().HasTableName(nameClassTable)
            .HasPrimaryKey(x => x.Id).HasIdentity(x => x.Id);
    }
}
