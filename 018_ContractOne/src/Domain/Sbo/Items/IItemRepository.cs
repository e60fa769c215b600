/*
 * Item and billing data looked up by item code; both results can be null.
 */
namespace ContractOne.Domain.Sbo.Items;

public interface IItemRepository
{
    Item? GetItemByItemCode(string itemCode);
    ItemToBillDTO? GetItemToBillDTO(string itemCode);
}
