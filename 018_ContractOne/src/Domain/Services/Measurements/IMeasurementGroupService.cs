/*
 * Add, update, delete and id lookup for MeasurementUnitGroup entities.
 */
using ContractOne.Domain.BusinessOne.MeasurementUnits;

namespace ContractOne.Domain.Services.Measurements
{
    public interface IMeasurementGroupService
    {
        void Add(MeasurementUnitGroup unit);
        void Update(MeasurementUnitGroup unit);
        void Delete(MeasurementUnitGroup unit);
        MeasurementUnitGroup GetById(int Id);
    }
}
