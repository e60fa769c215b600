/*
 * Builds an expression-tree predicate, which a query provider can translate, matching discount
 * groups whose Description equals the given text exactly.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.Settings.DiscountGroups
{
    public class DiscountGroupFilter
    {
        public static Expression<Func<DiscountGroup, bool>> GetByDescription(string description) => 
            c => c.Description == description;
    }
}
