/*
 * GetById takes an int?, so a null id can be passed. ExistConditionPaymentById takes a plain int.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.CoditionPayments
{
    public interface IConditionPaymentRepository
    {
        List<ConditionPayment> GetAll();
        ConditionPayment GetById(int? id);

        bool ExistConditionPaymentById(int id);
    }
}
