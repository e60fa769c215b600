/*
 * Exposes payment terms by returning the repository's full list unchanged; the service adds no
 * filtering or checks of its own.
 */
using ContractOne.Domain.PaymentTerms;
using ContractOne.Domain.Services.PaymentTerms;
using ContractOne.Infra.PaymentTerms;
using System.Collections.Generic;

namespace ContractOne.Domain.Bussines_PaymentTerms
{
    public class PaymentTermsService: IPaymentService
    {

        private readonly IPaymentTermRepository _paymentTermRepository;

        public PaymentTermsService(IPaymentTermRepository paymentTermRepository)
        {
            _paymentTermRepository = paymentTermRepository;
        }


        public List<PaymentTerm> GetAll()
        {
            return _paymentTermRepository.GetAll();
        }
    }
}
