/*
 * Persistence contract for UnitMeasure, looked up by its string symbol rather than an id.
 */
namespace ContractOne.Domain.UnitMeasures
{
    public interface IUnitMeasureRepository
    {
        UnitMeasure GetUnitMeasureBySymbol(string symbol);

        void Add(UnitMeasure unitMeasure);

        void Update(UnitMeasure unitMeasure);
    }
}
