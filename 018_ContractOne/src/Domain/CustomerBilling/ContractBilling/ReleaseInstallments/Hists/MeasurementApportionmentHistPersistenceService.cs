/*
 * Records a measurement apportionment history entry by mapping the context record field by field
 * onto a MeasurementApportionmentHist passed to the injected service's Add. MessageError is stored
 * as Hist, and the file name, extension and path are stored as payload fields.
 */
using ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;

public class MeasurementApportionmentHistPersistenceService : IMeasurementApportionmentHistPersistenceService
{
    private readonly IMeasurementApportionmentHistService _measurementApportionmentHistService;

    public MeasurementApportionmentHistPersistenceService(
        IMeasurementApportionmentHistService measurementApportionmentHistService)
    {
        _measurementApportionmentHistService = measurementApportionmentHistService;
    }


    public void SaveHist(SaveMeasurementApportionmentHistContext context) =>
        _measurementApportionmentHistService.Add(new MeasurementApportionmentHist
        {
            MeasurementApportionmentId = context.MeasurementApportionmentId,
            DocEntry = context.DocEntry,
            Hist = context.MessageError,
            PayloadName = context.FileName,
            PayloadExtension = context.Extension,
            PayloadPath = context.PayloadPath
        });
}

public record SaveMeasurementApportionmentHistContext(int MeasurementApportionmentId, string MessageError)
{
    /// <summary>
    /// Chains to the primary constructor for the id and message, then sets DocEntry and turns a
    /// null extension, path or file name into an empty string; for example, a null fileName gives
    /// FileName "".
    /// </summary>
    public SaveMeasurementApportionmentHistContext(
        int measurementApportionmentId,
        int docEntry,
        string? extension,
        string? payloadPath,
        string? fileName,
        string messageError) : this(measurementApportionmentId, messageError)
    {
        DocEntry = docEntry;
        Extension = extension ?? string.Empty;
        PayloadPath = payloadPath ?? string.Empty;
        FileName = fileName ?? string.Empty;
    }

    /// <summary>
    /// When only the two-value primary constructor is used, DocEntry stays 0 and these payload
    /// strings keep their empty defaults.
    /// </summary>
    public int DocEntry { get; init; }
    public string Extension { get; init; } = string.Empty;
    public string PayloadPath { get; init; } = string.Empty;
    public string FileName { get; init; } = string.Empty;
}
