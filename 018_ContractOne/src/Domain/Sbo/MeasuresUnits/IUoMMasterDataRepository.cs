/*
 * Unit-of-measure lookup by UoM code; the result can be null.
 */
namespace ContractOne.Domain.Sbo.MeasuresUnits
{
    public interface IUoMMasterDataRepository
    {
        UoMMasterData? GetUnitMeasureByUomCode(string uomCode);
    }
}
