/*
 * Writes one exception's failure text into history records through the persistence services passed
 * in. It saves one installment history per document to allow, or one measurement apportionment
 * history per release document context.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;
using ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Models;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Services;

public static class ReleaseInstallmentHistHelper
{
    public static void SaveInstallmentsHists(
        IInstallmentHistPersistenceService installmentHistPersistenceService,
        IEnumerable<DocumentToAllowDto> documentsToAllow,
        Exception ex)
    {
        // The exception text is built once with newline separators before the loop, so every
        // document gets an identical Hist. An empty sequence saves nothing.
        var exceptionMessages = ex.GetAllMessages("\n");
        foreach (var document in documentsToAllow)
            installmentHistPersistenceService.SaveHist(
                new SaveInstallmentHistContext(document.DocumentToAllowId, exceptionMessages));
    }
    
    public static void SaveMeasurementApportionmentHists(
        IMeasurementApportionmentHistPersistenceService measurementApportionmentHistPersistenceService,
        IEnumerable<ReleaseDocumentCreationContext> releaseDocumentCreationContexts,
        Exception ex)
    {
        var exceptionMessages = ex.GetAllMessages("\n");
        foreach (var releaseDocumentCreationContext in releaseDocumentCreationContexts)
        {
            // Only the apportionment id and message are passed, so the saved history has DocEntry
            // 0 and empty payload fields.
            measurementApportionmentHistPersistenceService.SaveHist(new SaveMeasurementApportionmentHistContext(
                releaseDocumentCreationContext.MeasurementApportionment.Id,
                exceptionMessages));
        }
    }
}
