/*
 * Service-level lookup of UoMMasterData by UoM code string.
 */
namespace ContractOne.Domain.BusinessOne.MeasuresUnits
{
    public interface IUoMMasterDataService
    {
        UoMMasterData GetUnitMeasureByUomCode(string uomCode);
    }
}
