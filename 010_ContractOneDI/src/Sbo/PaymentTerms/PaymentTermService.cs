/*
 * Thin service over an injected payment term repository. ExistGroupNum forwards the group number
 * and returns the repository's result as is, adding no validation or caching.
 */
using ContractOne.DI.Sbo.PaymentTerms.Exceptios;
using ContractOne.DI.Sbo.Repositories;

namespace ContractOne.DI.Sbo.PaymentTerms
{
    public class PaymentTermService : ContractOne.DI.Sbo.Interfaces.IPaymentTermService
    {
        private IPaymentTermRepository _paymentTermRepository;

        public PaymentTermService(IPaymentTermRepository paymentTermRepository)
        {
            _paymentTermRepository = paymentTermRepository;
        }

        public bool ExistGroupNum(int groupNum)
        {
            return _paymentTermRepository.ExistGroupNum(groupNum);
        }
    }
}
