/*
 * Declares lookup by integer id, plus add and update, for billing lines.
 */
using ContractOne.Domain.Billings.BillingLines;

namespace ContractOne.Domain.Billings
{
    public interface IBillingLineService
    {
        BillingLine Get(int id);

        void Add(BillingLine billingLine);

        void Update(BillingLine billingLine);
    }
}
