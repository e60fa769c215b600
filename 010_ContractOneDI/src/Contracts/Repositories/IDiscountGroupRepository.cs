/*
 * Declares reads of a discount group by id or of the default discount group.
 */
namespace ContractOne.DI.Contracts.Repositories;

public interface IDiscountGroupRepository
{
    DiscountGroup GetDefault();
    DiscountGroup GetById(int id);
}
