/*
 * Fetches an Item or an ItemToBillDTO, each by item code.
 */
using ContractOne.Domain.BusinessOne.ProductTrees;

namespace ContractOne.Domain.BusinessOne.Items
{
    public interface IItemService
    {
        Item GetItemByItemCode(string itemCode);

        ItemToBillDTO GetItemToBillDTO(string itemCode);
    }
}
