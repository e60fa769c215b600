/*
 * Declares storage for measurement provision group registers: a list per document entry, a lookup
 * by measurement id that returns the register itself rather than a bool, and add and update.
 */
using ContractOne.DI.Provisions.ContractProvisions.Services;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.Repositories
{
    public interface IMeasurementProvisionGroupRegisterRepository
    {
        List<MeasurementProvisionGroupRegister> GetAllByDocEntry(int docEntry);
        MeasurementProvisionGroupRegister ExistMeasurementId(int measurementId);
        void AddMeasurementProvisionGroupRegister(MeasurementProvisionGroupRegister measurementProvisionGroupRegister);
        void Update(MeasurementProvisionGroupRegister measurementProvisionGroupRegister);
    }
}
