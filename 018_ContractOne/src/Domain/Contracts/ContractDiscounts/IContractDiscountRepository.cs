namespace ContractOne.Domain.Contracts.ContractDiscounts;

/// <summary>
/// Persistence of contract discounts.
/// </summary>
public interface IContractDiscountRepository
{
    ContractDiscount Get(int id);
    void Add(ContractDiscount contractDiscount);
    void Update(ContractDiscount contractDiscount);
}
