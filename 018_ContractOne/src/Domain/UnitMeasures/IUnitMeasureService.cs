/*
 * Service contract matching the repository: symbol lookup, add and update of UnitMeasure.
 */
namespace ContractOne.Domain.UnitMeasures
{
    public interface IUnitMeasureService
    {
        UnitMeasure GetUnitMeasureBySymbol(string symbol);

        void Add(UnitMeasure unitMeasure);

        void Update(UnitMeasure unitMeasure);
    }
}
