/*
 * Service contract mirroring the repository's get by id, add and update for PurchaseTaxModelUser.
 */
namespace ContractOne.Domain.Settings.TaxModelUsers
{
    public interface IPurchaseTaxModelUserService
    {
        PurchaseTaxModelUser Get(int id);

        void Add(PurchaseTaxModelUser purchaseTaxModelUser);

        void Update(PurchaseTaxModelUser purchaseTaxModelUser);
    }
}
