/*
 * Validates measurement down payments before they are added or updated, then hands all storage and
 * lookups to the injected repository. Reads pass straight through without extra logic, so any
 * filtering or ordering comes from the repository.
 */
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services.Measurements;
using System.Collections.Generic;

namespace ContractOne.Business.Business_Measurements
{
    public class MeasurementDownPaymentService : IMeasurementDownPaymentService
    {
        private IMeasurementDownPaymentRepository _measurementDownPaymentRepository;

        public MeasurementDownPaymentService(IMeasurementDownPaymentRepository measurementDownPaymentRepository)
        {
            _measurementDownPaymentRepository = measurementDownPaymentRepository;
        }
        public int Add(MeasurementDownPayment measurementDownPayment)
        {
            // Validation runs before the repository call so that an entity failing it is never
            // stored; the returned int is whatever the repository's Add yields.
            measurementDownPayment.Validate();
            return _measurementDownPaymentRepository.Add(measurementDownPayment);
        }

        public void Update(MeasurementDownPayment measurementDownPayment)
        {
            measurementDownPayment.Validate();
            _measurementDownPaymentRepository.Update(measurementDownPayment);
        }

        public void Remove(MeasurementDownPayment measurementDownPayment)
        {
            // No validation here, unlike Add and Update, so an entity that would fail Validate can
            // still be removed.
            _measurementDownPaymentRepository.Remove(measurementDownPayment);
        }

        public MeasurementDownPayment GetByKey(int id)
        {
            return _measurementDownPaymentRepository.GetByKey(id);
        }

        public List<MeasurementDownPayment> GetByMeasurementId(int measurementId)
        {
            return _measurementDownPaymentRepository.GetByMeasurementId(measurementId);
        }

        public List<MeasurementDownPayment> GetMeasurementDownPaymentByDocEntry(int docEntry)
        {
            return _measurementDownPaymentRepository.GetMeasurementDownPaymentByDocEntry(docEntry);
        }

        /// <summary>
        /// Calls the same repository method as GetByMeasurementId, so both public names return
        /// identical results for the same id.
        /// </summary>
        public List<MeasurementDownPayment> GetMeasurementDownPaymentsByMeasurementId(int measurementId)
        {
            return _measurementDownPaymentRepository.GetByMeasurementId(measurementId);
        }
    }
}
