/*
 * A single read operation returns every payment term as a list.
 */
using ContractOne.Domain.PaymentTerms;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.PaymentTerms
{
    public interface IPaymentService
    {
        List<PaymentTerm> GetAll();
    }
}
