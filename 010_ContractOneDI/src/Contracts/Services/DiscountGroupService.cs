/*
 * Gives read access to discount groups, the default one or one by Id, by passing each call
 * straight to the injected IDiscountGroupRepository without checks of its own.
 */
using ContractOne.DI.Contracts.Repositories;

namespace ContractOne.DI.Contracts.Services
{
    public class DiscountGroupService : IDiscountGroupService
    {
        private readonly IDiscountGroupRepository _discountGroupRepository;

        public DiscountGroupService(IDiscountGroupRepository discountGroupRepository)
        {
            _discountGroupRepository = discountGroupRepository;
        }

        public DiscountGroup GetDefault()
        {
            return _discountGroupRepository.GetDefault();
        }

        public DiscountGroup GetById(int id)
        {
            return _discountGroupRepository.GetById(id);
        }
    }
}
