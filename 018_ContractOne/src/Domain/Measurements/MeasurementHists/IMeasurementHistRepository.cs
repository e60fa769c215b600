/*
 * History entries of a measurement: list them by measurement id and add new ones.
 */
namespace ContractOne.Domain.Measurements.MeasurementHists;

public interface IMeasurementHistRepository
{
    List<MeasurementHist> GetByMeasurementId(int measurementId);

    void Add(MeasurementHist measurementHist);
}
