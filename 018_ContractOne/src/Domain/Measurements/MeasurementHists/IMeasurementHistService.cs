/*
 * Service-level history access: list entries by measurement id and add entries.
 */
namespace ContractOne.Domain.Measurements.MeasurementHists;

public interface IMeasurementHistService
{
    List<MeasurementHist> GetByMeasurementId(int measurementId);

    void Add(MeasurementHist measurementHist);
}
