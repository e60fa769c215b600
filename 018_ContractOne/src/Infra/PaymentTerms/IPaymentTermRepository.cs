/*
 * Read-only contract that returns PaymentTerm items as a list, with no filter.
 */
using System.Collections.Generic;
using ContractOne.Domain.PaymentTerms;

namespace ContractOne.Infra.PaymentTerms
{
    public interface IPaymentTermRepository
    {
        List<PaymentTerm> GetAll();
    }
}
