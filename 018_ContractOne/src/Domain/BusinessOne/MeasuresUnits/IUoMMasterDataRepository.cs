/*
 * Returns the UoMMasterData that matches a UoM code string.
 */
using System.ComponentModel.DataAnnotations;

namespace ContractOne.Domain.BusinessOne.MeasuresUnits
{
    public interface IUoMMasterDataRepository
    {
        UoMMasterData GetUnitMeasureByUomCode(string uomCode);
    }
}
