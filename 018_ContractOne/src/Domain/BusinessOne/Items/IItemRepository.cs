/*
 * Reads items by code, name, branch id, all, or active purchase items, and returns an
 * ItemToBillDTO by code. setUnitItem returns void, so it acts on the passed Item. GetMaxLeadTimeIn
 * reduces a list of item codes to a single int.
 */
using ContractOne.Domain.BusinessOne.ProductTrees;
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.Items
{
    public interface IItemRepository
    {
        Item GetByItemCode(string itemCode);

        List<Item> GetByItemName(string itemName);

        IEnumerable<Item> GetByBranchId(int bplId);

        List<Item> GetAll();

        List<Item> GetActivePurchaseItem();

        ItemToBillDTO GetItemToBillDTO(string itemCode);

        void setUnitItem(Item item);

        int GetMaxLeadTimeIn(List<string> itemCode);
    }
}
