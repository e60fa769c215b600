/*
 * Service-level item and billing lookups by item code; both can be null.
 */
namespace ContractOne.Domain.Sbo.Items;

public interface IItemService
{
    Item? GetItemByItemCode(string itemCode);
    ItemToBillDTO? GetItemToBillDTO(string itemCode);
}
