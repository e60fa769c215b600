/*
 * Declares reads of history entries by billing Id and insertion of a new entry.
 */
using ContractOne.Domain.Billings.BillingLines;

namespace ContractOne.Domain.Billings.BillingHists;

public interface IBillingHistRepository
{
    List<BillingHist> GetByBillingId(int billingId);
    void Add(BillingHist billingHist);
}
