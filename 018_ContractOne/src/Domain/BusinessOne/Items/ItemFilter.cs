/*
 * Builds filters that match an Item or an ItemToBillDTO by exact ItemCode. They are returned as
 * expression trees rather than delegates, so an IQueryable provider can translate them.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.BusinessOne.Items
{
    public class ItemFilter
    {
        public static Expression<Func<Item, bool>> GetItemByItemCode(string itemCode)
        {
            return c => c.ItemCode == itemCode;
        }

        public static Expression<Func<ItemToBillDTO, bool>> GetItemToBillDTOByItemCode(string itemCode)
        {
            return c => c.ItemCode == itemCode;
        }
    }
}
