/*
 * Basic storage for BillingLine: fetch by id, add and update; no remove is declared.
 */
namespace ContractOne.Domain.Contracts.Billings.BillingLines
{
    public interface IBillingLineRepository
    {
        BillingLine Get(int id);

        void Add(BillingLine billingLine);
        void Update(BillingLine billingLine);
    }
}
