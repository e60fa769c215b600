/*
 * Finds the purchase tax model for a company source and usage id pair.
 */
using ContractOne.DI.Settings.TaxModelUsers;

namespace ContractOne.DI.Settings.Repositories
{
    public interface IPurchaseTaxModelUserRepository
    {
        PurchaseTaxModelUser GetPurchaseTaxModelByUsege(int companySouceId, int usageId);
    }
}
