/*
 * Service for TaxModelUser lookups by id or by company source and usage id.
 */
namespace ContractOne.Domain.Settings.TaxModelUsers
{
    public interface ITaxModelUserService
    {
        TaxModelUser Get(int id);

        TaxModelUser GetByCompanySourceIdAndUsageId(int companySouceId, int usageId);
        void AsserUsageIsNotEmpty(TaxModelUser modelByUsage, int companyId);
    }
}
