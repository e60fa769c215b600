/*
 * Returns the down payments linked to a measurement by passing the measurement id straight to the
 * repository and returning its list unchanged.
 */
namespace ContractOne.Domain.Measurements.MeasurementDownPayments;

public class MeasurementDownPaymentService : IMeasurementDownPaymentService
{
    private readonly IMeasurementDownPaymentRepository _measurementDownPaymentRepository;

    public MeasurementDownPaymentService(IMeasurementDownPaymentRepository measurementDownPaymentRepository) {
        _measurementDownPaymentRepository = measurementDownPaymentRepository;
    }

    public List<MeasurementDownPayment> GetMeasurementDownPaymentsByMeasurementId(int measurementId) {
        return _measurementDownPaymentRepository.GetByMeasurementId(measurementId);
    }
}
