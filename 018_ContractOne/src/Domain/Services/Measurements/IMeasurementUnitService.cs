/*
 * Stores MeasurementUnit records singly or as a batch through SaveFromList, and looks units up by
 * an int ugpEntry together with an item code.
 */
using ContractOne.Domain.BusinessOne.MeasurementUnits;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Measurements
{
    public interface IMeasurementUnitService
    {
        void Add(MeasurementUnit unit);
        void Update(MeasurementUnit unit);
        void SaveFromList(List<MeasurementUnit> unit);
        void Delete(MeasurementUnit unit);
        List<MeasurementUnit> GetUnits(int ugpEntry, string itemCode);
    }
}
