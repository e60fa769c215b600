/*
 * Reads the purchase tax model for a company source and usage, and asserts its usage is set. It
 * finds companies to copy it to, copies it, fills descriptions for a database, and exposes
 * HasCtxNotifications.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Settings.TaxModelUsers
{
    public interface IPurchaseTaxModelUserService
    {
        bool HasCtxNotifications { get; }
        PurchaseTaxModelUser GetPurchaseTaxModelByUsege(int companySouceId, int usageId);
        void AsserUsageIsNotEmpty(PurchaseTaxModelUser modelByUsage, int companyId);
        List<CompanySource> GetCompaniesCopyByPurchaseTaxModelUser(int CompanySourceId);
        void CopyTaxModelUser(PurchaseTaxModelUser purchaseTaxModelUser, List<CompanySource> companies);
        void FillDescriptions(string companyDb);
    }
}
