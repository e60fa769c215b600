/*
 * Builds predicates matching on ItemCode as expression trees, so a LINQ provider can translate
 * them into a query rather than run them in memory.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Sbo.Items;

public class ItemFilter
{
    public static Expression<Func<Item, bool>> GetItemByItemCode(string itemCode) =>
        item => item.ItemCode == itemCode;
    
    public static Expression<Func<ItemToBillDTO, bool>> GetItemToBillDTOByItemCode(string itemCode) =>
        item => item.ItemCode == itemCode;
}
