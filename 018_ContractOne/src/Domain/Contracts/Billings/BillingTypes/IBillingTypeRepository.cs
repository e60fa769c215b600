/*
 * Read-only lookup of BillingType records: all of them as an enumerable, or one by id.
 */
using ContractOne.Domain.Contracts.Billings.BillingTypes;

namespace ContractOne.Domain.Contracts.Billings.BillingTypes
{
    public interface IBillingTypeRepository
    {
        IEnumerable<BillingType> GetAll();

        BillingType GetById(int id);
    }
}
