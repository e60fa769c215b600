/*
 * Validates discounts before handing them to the repository. Add also requires a positive
 * DiscountGroupId, checked before Validate, while Update runs only Validate. Any failing check
 * throws before the repository is called.
 */
namespace ContractOne.Domain.Contracts.ContractDiscounts;

public class ContractDiscountService : IContractDiscountService
{
    private readonly IContractDiscountRepository _contractDiscountRepository;
    
    public ContractDiscountService(IContractDiscountRepository contractDiscountRepository)
        => _contractDiscountRepository = contractDiscountRepository;
    
    
    public ContractDiscount Get(int id) => _contractDiscountRepository.Get(id);
    public void Add(ContractDiscount contractDiscount)
    {
        contractDiscount.CheckIfDiscountGroupIsEmpty();
        contractDiscount.Validate();
        _contractDiscountRepository.Add(contractDiscount);
    }
    
    public void Update(ContractDiscount contractDiscount)
    {
        contractDiscount.Validate();
        _contractDiscountRepository.Update(contractDiscount);
    }
}
