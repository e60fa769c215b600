/*
 * Persists TaxModelUser by id and finds one by company source id and usage id.
 */
namespace ContractOne.Domain.Settings.TaxModelUsers
{
    public interface ITaxModelUserRepository
    {
        TaxModelUser Get(int id);

        void Add(TaxModelUser taxModelUser);

        void Update(TaxModelUser taxModelUser);

        TaxModelUser GetByCompanySourceIdAndUsageId(int companySouceId, int usageId);
    }
}
