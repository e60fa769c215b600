/*
 * Declares reading a DiscountGroup, either the default one or one by id.
 */
namespace ContractOne.DI.Contracts.Services
{
    public interface IDiscountGroupService
    {
        DiscountGroup GetDefault();
        DiscountGroup GetById(int id);
    }
}
