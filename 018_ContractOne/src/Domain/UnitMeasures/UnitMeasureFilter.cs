/*
 * Builds a query predicate that matches unit measures whose Symbol equals the given text exactly.
 */
using System;
using System.Linq.Expressions;

namespace ContractOne.Domain.UnitMeasures
{
    public class UnitMeasureFilter
    {
        public static Expression<Func<UnitMeasure, bool>> GetUnitMeasureBySymbol(string symbol)
        {
            return c =>
                c.Symbol == symbol;
        }
    }
}
