/*
 * Get, add and update for contract discounts; unlike the repository, it exposes no remove and no
 * due-date listing.
 */
namespace ContractOne.Domain.Contracts.ContractDiscounts;

public interface IContractDiscountService
{
    ContractDiscount Get(int id);
    void Add(ContractDiscount contractDiscount);
    void Update(ContractDiscount contractDiscount);
}
