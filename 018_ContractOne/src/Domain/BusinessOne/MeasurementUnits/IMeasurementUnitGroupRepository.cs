/*
 * Declares MeasurementUnitGroup storage: fetch one by id, list the groups, and add, update and
 * delete a group.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public interface IMeasurementUnitGroupRepository
    {
        MeasurementUnitGroup GetBy(int id);

        List<MeasurementUnitGroup> GetGroup();

        void Add(MeasurementUnitGroup unit);

        void Update(MeasurementUnitGroup unit);

        void Delete(MeasurementUnitGroup unit);
    }
}
