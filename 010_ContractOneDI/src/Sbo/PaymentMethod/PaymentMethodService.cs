/*
 * Thin service over an injected payment method repository. ExistPayMethod passes the code straight
 * through and returns the repository's answer unchanged, adding no checks or caching.
 */
using ContractOne.DI.Sbo.PaymentMethod.Exceptions;
using ContractOne.DI.Sbo.Repositories;

namespace ContractOne.DI.Sbo.PaymentMethod
{
    public class PaymentMethodService : IPaymentMethodService
    {
        private readonly IPaymentMethodRepository _paymentMethodRepository;

        public PaymentMethodService(IPaymentMethodRepository paymentMethodRepository)
        {
            _paymentMethodRepository = paymentMethodRepository;
        }
        public bool ExistPayMethod(string payMethCod)
        {
            return _paymentMethodRepository.ExistPayMethod(payMethCod);
        }
    }
}
