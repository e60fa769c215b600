/*
 * Persistence contract for PurchaseTaxModelUser, covering get by id, add and update of one entity
 * per call.
 */
namespace ContractOne.Domain.Settings.TaxModelUsers
{
    public interface IPurchaseTaxModelUserRepository
    {
        PurchaseTaxModelUser Get(int id);

        void Add(PurchaseTaxModelUser purchaseTaxModelUser);

        void Update(PurchaseTaxModelUser purchaseTaxModelUser);
    }
}
