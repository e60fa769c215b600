/*
 * Declares storage access for MeasurementProvisionGroupRegister records: list by docEntry, look
 * one up by measurement id, add and update. ExistMeasurementId returns the record itself rather
 * than a bool.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.ContractProvisions.Services
{
    public interface IMeasurementProvisionGroupRegisterService
    {
        List<MeasurementProvisionGroupRegister> GetAllByDocEntry(int docEntry);
        MeasurementProvisionGroupRegister ExistMeasurementId(int measurementId);
        void AddMeasurementProvisionGroupRegister(MeasurementProvisionGroupRegister measurementProvisionGroupRegister);
        void Update(MeasurementProvisionGroupRegister measurementProvisionGroupRegister);
    }
}
