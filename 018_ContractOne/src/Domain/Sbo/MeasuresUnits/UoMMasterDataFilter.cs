/*
 * Builds an expression tree that matches a unit of measure by exact code, so LinqToDB can
 * translate the filter into SQL.
 */
using System.Linq.Expressions;

namespace ContractOne.Domain.Sbo.MeasuresUnits;

public class UoMMasterDataFilter
{
    public static Expression<Func<UoMMasterData, bool>> GetUnitMeasureByUomCode(string uomCode)
    {
        return dataObj => dataObj.UomCode == uomCode;
    }
}
