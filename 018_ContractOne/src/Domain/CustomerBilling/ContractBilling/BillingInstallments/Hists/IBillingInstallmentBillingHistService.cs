/*
 * Declares one operation that saves billing history from a context object.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Hists;

public interface IBillingInstallmentBillingHistService
{
    void SaveHist(SaveBillingHistContext context);
}
