/*
 * Records a billing history entry when saving a marketing document fails, and defines the context
 * record that carries the entry's data. SaveHist copies the billing id, document entry and payload
 * file details from the context, prefixes the error message with a fixed text, and passes the
 * entry to IBillingHistService.Add.
 */
using ContractOne.Domain.Billings.BillingHists;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;

public class BillingInstallmentBillingHistService : IBillingInstallmentBillingHistService
{
    private readonly IBillingHistService _billingHistService;

    public BillingInstallmentBillingHistService(IBillingHistService billingHistService)
    {
        _billingHistService = billingHistService;
    }

    public void SaveHist(SaveBillingHistContext context)
    {
        // A null MessageError adds nothing to the interpolated text, so Hist then holds only the
        // fixed prefix.
        var hist = new BillingHist()
        {
            BillingId = context.BillingId,
            DocEntry = context.DocEntry,
            Hist = $"Erro ao salvar documento de marketing. Detalhes: {context.MessageError}",
            PayloadName = context.FileName,
            PayloadExtension = context.Extension,
            PayloadPath = context.PayloadPath
        };
        _billingHistService.Add(hist);
    }
}

public record SaveBillingHistContext(int BillingId, string MessageError)
{
    public int DocEntry { get; init; }
    public string Extension { get; init; } = string.Empty;
    public string PayloadPath { get; init; } = string.Empty;
    public string FileName { get; init; } = string.Empty;

    /// <summary>
    /// This constructor chains to the primary constructor to set BillingId and MessageError, then
    /// turns null extension, path or file name into empty strings.
    /// </summary>
    public SaveBillingHistContext(int billingId, int docEntry, string extension, string payloadPath, string fileName, string messageError)
        : this(billingId, messageError)
    {
        DocEntry = docEntry;
        Extension = extension ?? string.Empty;
        PayloadPath = payloadPath ?? string.Empty;
        FileName = fileName ?? string.Empty;
    }
}
