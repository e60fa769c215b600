/*
 * Reads measurement history through the repository and adds new entries after stamping them with
 * the server date and validating them.
 */
using ContractOne.Domain.Common;

namespace ContractOne.Domain.Measurements.MeasurementHists;

public class MeasurementHistService : IMeasurementHistService
{
    private readonly IServerDate _serverDate;
    private readonly IMeasurementHistRepository _measurementHistRepository;

    public MeasurementHistService(
        IServerDate serverDate,
        IMeasurementHistRepository measurementHistRepository
    ) {
        _serverDate = serverDate;
        _measurementHistRepository = measurementHistRepository;
    }

    public List<MeasurementHist> GetByMeasurementId(int measurementId)
    {
        return _measurementHistRepository.GetByMeasurementId(measurementId);
    }

    /// <summary>
    /// DateAdd is overwritten with the server date before Validate runs, so any caller value is
    /// dropped. The date check then fails only if the server returns DateTime.MinValue, and an
    /// invalid entry throws before it reaches the repository.
    /// </summary>
    public void Add(MeasurementHist measurementHist)
    {
        measurementHist.DateAdd = _serverDate.GetServerDate();
        measurementHist.Validate();
        _measurementHistRepository.Add(measurementHist);
    }
}
