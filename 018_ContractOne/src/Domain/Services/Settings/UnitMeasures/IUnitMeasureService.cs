/*
 * Maintains unit measures, lists unit types and looks units up by symbol string; single writes
 * return void, while batch SaveFromList returns a ContractOneResultResponse.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.UnitMeasures;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Settings.UnitMeasures
{
    public interface IUnitMeasureService
    {
        IEnumerable<UnitType> GetUnitTypes();

        UnitMeasure GetBySymbol(string symbol);

        IEnumerable<UnitMeasure> GetAll();

        void Add(UnitMeasure unitMeasure);

        void Update(UnitMeasure unitMeasure);

        void Delete(UnitMeasure unitMeasure);

        ContractOneResultResponse SaveFromList(List<UnitMeasure> unitsMeasure);
    }
}
