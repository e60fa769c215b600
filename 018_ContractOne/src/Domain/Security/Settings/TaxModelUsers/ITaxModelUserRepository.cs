/*
 * Declares persistence for tax model users, with a lookup by the pair of company source id and
 * usage id.
 */
namespace ContractOne.Domain.Security.Settings.TaxModelUsers;

public interface ITaxModelUserRepository
{
    void Add(TaxModelUser taxModelUser);

    void Remove(TaxModelUser taxModelUser);

    void Update(TaxModelUser taxModelUser);

    TaxModelUser GetById(int id);

    List<TaxModelUser> GetAll();

    TaxModelUser GetByCompanySourceIdAndUsageId(int companySouceId, int usageId);
}
