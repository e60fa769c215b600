/*
 * Measurement line persistence; GetTotalToNotDeduceFromMsrLines gives the per-measurement amount
 * that IMeasurementRepository.GetSumMeasurementedBy leaves out.
 */
namespace ContractOne.Domain.Measurements.MeasurementLines;

public interface IMeasurementLineRepository
{
    MeasurementLine? Get(int id);

    List<MeasurementLine> GetByMeasurementId(int measurementId);

    void Add(MeasurementLine measurementLine);

    void Update(MeasurementLine measurementLine);

    decimal GetTotalToNotDeduceFromMsrLines(int measurementId);
}
