/*
 * Writes one measurement history entry through the measurement history service, holding the given
 * message and tagged with the MeasurementImport source; the record below carries the measurement
 * id and text.
 */
using ContractOne.Domain.Historics;
using ContractOne.Domain.Measurements.MeasurementHists;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseMeasurements.Hists;

/// <summary>
/// MessageError becomes the entry's Hist text unchanged.
/// </summary>
public record SaveMeasurementHistContext(int MeasurementId, string MessageError);

public class MeasurementHistPersistenceService : IMeasurementHistPersistenceService
{
  private readonly IMeasurementHistService _measurementHistService;

  public MeasurementHistPersistenceService(IMeasurementHistService measurementHistService)
  {
    _measurementHistService = measurementHistService;
  }

  public void SaveHist(SaveMeasurementHistContext context)
  {
    var historic = new MeasurementHist
                   {
                     MeasurementId = context.MeasurementId,
                     Hist = context.MessageError,
                     SourceEnum = HistSourceEnum.MeasurementImport
                   };

    _measurementHistService.Add(historic);
  }
}
