/*
 * Stores items of contract additive lines: add, update, remove, and a list query keyed by a
 * parameter named contractLineId.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveLineItemRepository
    {
        void Add(ContractAdditiveLineItem contractAdditiveLineItem);
        void Update(ContractAdditiveLineItem contractAdditiveLineItem);
        void Remove(ContractAdditiveLineItem contractAdditiveLineItem);
        List<ContractAdditiveLineItem> GetAllContractAdditiveLinesItem(int contractLineId);
    }
}
