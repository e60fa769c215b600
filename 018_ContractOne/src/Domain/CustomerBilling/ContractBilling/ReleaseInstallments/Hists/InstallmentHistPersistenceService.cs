/*
 * Records an installment history entry by turning a SaveInstallmentHistContext into an
 * InstallmentHist and handing it to the injected IInstallmentHistService. The context's error
 * message becomes the entry's Hist text, and storing it is left to that service.
 */
using ContractOne.Domain.Billings.InstallmentHists;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;

public class InstallmentHistPersistenceService : IInstallmentHistPersistenceService
{
    private readonly IInstallmentHistService _installmentHistService;

    public InstallmentHistPersistenceService(
        IInstallmentHistService installmentHistService)
    {
        _installmentHistService = installmentHistService;
    }


    public void SaveHist(SaveInstallmentHistContext context) =>
        _installmentHistService.Add(new InstallmentHist
        {
            InstallmentId = context.InstallmentId,
            Hist = context.MessageError
        });
}

public record SaveInstallmentHistContext(int InstallmentId, string MessageError);
