/*
 * Service-level unit-of-measure lookup by UoM code; the result can be null.
 */
namespace ContractOne.Domain.Sbo.MeasuresUnits
{
    public interface IUoMMasterDataService
    {
        UoMMasterData? GetUnitMeasureByUomCode(string uomCode);
    }
}
