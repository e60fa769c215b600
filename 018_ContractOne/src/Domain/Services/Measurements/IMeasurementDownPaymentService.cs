/*
 * A MeasurementDownPayment contract. Add returns an int, update and remove take the entity, and
 * lookups run by key, by measurement id and by doc entry. GetByMeasurementId and
 * GetMeasurementDownPaymentsByMeasurementId share a signature.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Measurements;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Measurements
{
    public interface IMeasurementDownPaymentService
    {
        int Add(MeasurementDownPayment measurementDownPayment);
        void Update(MeasurementDownPayment measurementDownPayment);
        void Remove(MeasurementDownPayment measurementDownPayment);
        MeasurementDownPayment GetByKey(int id);
        List<MeasurementDownPayment> GetByMeasurementId(int measurementId);
        List<MeasurementDownPayment> GetMeasurementDownPaymentByDocEntry(int docEntry);
        List<MeasurementDownPayment> GetMeasurementDownPaymentsByMeasurementId(int measurementId);
    }
}
