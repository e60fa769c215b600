/*
 * Declares one operation that saves installment history from a context.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments.Hists;

public interface IInstallmentHistPersistenceService
{
    void SaveHist(SaveInstallmentHistContext context);
}
