/*
 * Passes calls straight to the repository. Get may return null.
 */
namespace ContractOne.Domain.Settings.TaxModelUsers;

public class PurchaseTaxModelUserService(IPurchaseTaxModelUserRepository repository)
    : IPurchaseTaxModelUserService
{
    private readonly IPurchaseTaxModelUserRepository _repository = repository;

    public PurchaseTaxModelUser? Get(int id)
    {
        return _repository.Get(id);
    }

    /// <summary>
    /// Validate is not called here. A caller that wants its checks runs it before Add or Update.
    /// </summary>
    public void Add(PurchaseTaxModelUser purchaseTaxModelUser)
    {
        _repository.Add(purchaseTaxModelUser);
    }

    public void Update(PurchaseTaxModelUser purchaseTaxModelUser)
    {
        _repository.Update(purchaseTaxModelUser);
    }
}
