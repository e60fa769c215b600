/*
 * Declares persistence for unit measures, a lookup by symbol, and a listing of unit types.
 */
namespace ContractOne.Domain.Security.Settings.UnitMeasures;

public interface IUnitMeasureRepository
{
    IEnumerable<UnitType> GetUnitTypes();

    UnitMeasure GetBySymbol(string symbol);

    IEnumerable<UnitMeasure> GetAll();

    void Add(UnitMeasure unitMeasure);

    void Update(UnitMeasure unitMeasure);

    void Delete(UnitMeasure unitMeasure);
}
