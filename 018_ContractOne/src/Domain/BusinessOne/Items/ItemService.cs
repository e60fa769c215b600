/*
 * Looks items up by code in the repository and turns a null result into an exception. Both methods
 * therefore return a non-null object or throw. The error text comes from the message service with
 * the requested code filled in, so callers can show which code was missing.
 */
using System;

namespace ContractOne.Domain.BusinessOne.Items
{
    public class ItemService : IItemService
    {
        private readonly IItemRepository _repository;

        public ItemService(IItemRepository repository) {
            _repository = repository;
        }

        public Item GetItemByItemCode(string itemCode)
        {
            Item item = this._repository.GetByItemCode(itemCode);

            if (item == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoItemFoundWithCode , itemCode));
            }

            return item;
        }

        public ItemToBillDTO GetItemToBillDTO(string itemCode)
        {
            ItemToBillDTO item = this._repository.GetItemToBillDTO(itemCode);

            if (item == null)
            {
                throw new Exception(MessageService.Message(MessageSystem.NoItemFoundWithCode, itemCode));
            }

            return item;
        }
    }
}
