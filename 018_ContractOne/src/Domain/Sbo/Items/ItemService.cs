/*
 * Looks up an item, or its billing view, by code through IItemRepository. In both methods, a null
 * result becomes ItemNotFoundException, so each method either returns an object or throws.
 */
using ContractOne.Domain.Sbo.Items.Exceptions;

namespace ContractOne.Domain.Sbo.Items;

public class ItemService : IItemService
{
    private readonly IItemRepository _repository;

    public ItemService(IItemRepository repository)
    {
        _repository = repository;
    }

    public Item GetItemByItemCode(string itemCode)
    {
        var item = _repository.GetItemByItemCode(itemCode);
        
        if (item == null)
            throw new ItemNotFoundException(itemCode);
        
        return item;
    }

    public ItemToBillDTO GetItemToBillDTO(string itemCode)
    {
        var item = _repository.GetItemToBillDTO(itemCode);

        if (item == null)
            throw new ItemNotFoundException(itemCode);
        
        return item;
    }
}
