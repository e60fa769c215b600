namespace ContractOne.Domain.Contracts.ContractDiscounts;

/// <summary>
/// Persistence of contract discounts.
/// </summary>
public interface IContractDiscountRepository
{
    ContractDiscount Get(int id);
    void Add(ContractDiscount contractDiscount);
    void Update(ContractDiscount contractDiscount);
    void Remove(ContractDiscount contractDiscount);
    /// <summary>
    /// The contract's discounts that have no due date or are due by the end of today.
    /// </summary>
    List<ContractDiscount> GetAllContractDiscountsByContactId(int contractId);
}
