/*
 * Stores ContractLineItem entities, using the type from the Services.Measurements namespace by its
 * qualified name. Add returns an int, and the list query takes a parameter named contractLineId.
 */
namespace ContractOne.Domain.Contracts.ContractLines.ContractLineItems
{
    public interface IContractLineItemRepository
    {
        List<Services.Measurements.ContractLineItem> GetAllContractLineItemByContractId(int contractLineId);
        Services.Measurements.ContractLineItem GetByKey(int id);
        int Add(Services.Measurements.ContractLineItem contractLineItem);
        void Remove(Services.Measurements.ContractLineItem contractDocument);
        void Update(Services.Measurements.ContractLineItem contractDocument);
    }
}
