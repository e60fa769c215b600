/*
 * Same pattern for the tax model: lookup by company source and usage, a usage assertion, and
 * listing the target companies for copying.
 */
using System.Collections.Generic;
using ContractOne.DI.Approvals;

namespace ContractOne.DI.Settings.TaxModelUsers
{
    public interface ITaxModelUserService
    {
        /// <summary>
        /// companySouceId and usageId together select one TaxModelUser.
        /// </summary>
        TaxModelUser GetTaxModelByUsege(int companySouceId, int usageId);
        void AsserUsageIsNotEmpty(TaxModelUser modelByUsage, int companyId);
        List<CompanySource> GetCompaniesCopyByTaxModelUser(int CompanySourceId);
        /// <summary>
        /// Copies the tax model to the given companies.
        /// </summary>
        void CopyTaxModelUser(TaxModelUser taxModelUser, List<CompanySource> companies);
    }
}
