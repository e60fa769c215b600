/*
 * Declares the service reading history entries by billing Id and adding a new entry.
 */
using ContractOne.Domain.Billings.BillingLines;

namespace ContractOne.Domain.Billings.BillingHists;

public interface IBillingHistService
{
    List<BillingHist> GetByBillingId(int billingId);
    void Add(BillingHist billingHist);
}
