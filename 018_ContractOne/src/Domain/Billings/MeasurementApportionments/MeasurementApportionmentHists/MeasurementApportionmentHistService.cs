/*
 * Reads and adds measurement apportionment history. Add replaces CreatedAt with the server date
 * before Validate runs, so the date check tests the server's value, not the caller's. The entry
 * reaches the repository only if Validate does not throw.
 */
using ContractOne.Domain.Common;

namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;

public class MeasurementApportionmentHistService(IServerDate serverDate, IMeasurementApportionmentHistRepository measurementApportionmentHistRepository)
    : IMeasurementApportionmentHistService
{
    public List<MeasurementApportionmentHist> GetByMeasurementApportionmentId(int measurementApportionmentId)
    {
        return measurementApportionmentHistRepository.GetByMeasurementApportionmentId(measurementApportionmentId);
    }

    public void Add(MeasurementApportionmentHist measurementApportionmentHist)
    {
        measurementApportionmentHist.CreatedAt = serverDate.GetServerDate();
        measurementApportionmentHist.Validate();
        measurementApportionmentHistRepository.Add(measurementApportionmentHist);
    }
}
