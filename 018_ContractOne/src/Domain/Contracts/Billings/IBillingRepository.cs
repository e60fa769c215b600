/*
 * Stores Billing records and queries BillingDocumentSboDto rows that match a BillingFilter; no
 * remove is declared.
 */
namespace ContractOne.Domain.Contracts.Billings
{
    public interface IBillingRepository
    {
        Billing Get(int id);
        List<BillingDocumentSboDto> GetBillingDtos(BillingFilter filter);
        void Add(Billing billing);
        void Update(Billing billing);
    }
}
