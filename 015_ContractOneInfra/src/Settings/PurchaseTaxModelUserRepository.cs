/*
 * Looks up the purchase tax model for a company and usage by filtering GetAll on the CompanyId and
 * SapUseId fields. It returns the first match, or null when none exists.
 */
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.Repositories;
using ContractOne.DI.Settings.TaxModelUsers;

namespace ContractOne.Infra.Settings
{
    public class PurchaseTaxModelUserRepository : IPurchaseTaxModelUserRepository
    {
        public PurchaseTaxModelUser? GetPurchaseTaxModelByUsege(int companySouceId, int usageId)
        {
            var result = DBContractOne.GetAll<PurchaseTaxModelUser>([
                new KeyValuePair<string, object>(PurchaseTaxModelUser.FieldsName.CompanyId, companySouceId),
                new KeyValuePair<string, object>(PurchaseTaxModelUser.FieldsName.SapUseId, usageId)
            ]);

            return result.FirstOrDefault();
        }
    }
}
