/*
 * Declares MeasurementUnit storage. It also lists units by an object type and group entry, or by
 * an item code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.MeasurementUnits
{
    public interface IMeasurementUnitRepository
    {
        void Add(MeasurementUnit unit);
        void Update(MeasurementUnit unit);
        void Delete(MeasurementUnit unit);

        MeasurementUnit GetId(int id);

        List<MeasurementUnit> All();

        List<MeasurementUnit> GetAllByObjectType(int objectType, int ugpEntry);
        List<MeasurementUnit> GetUnitsSapByUnitGroup(string itemCode);
    }

    /// <summary>
    /// Sap and Addon have explicit values, so the stored numbers stay the same if the members are
    /// reordered. default(MeasurementUnitSourceEnum) is Sap, because it is 0.
    /// </summary>
    public enum MeasurementUnitSourceEnum
    {
        Sap=0,
        Addon=1,

    }
}
