/*
 * Reads a guarantee payment and its approval sequence.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractGuaranteePayments
{
    public interface IContractGuaranteePaymentRepository
    {
        #region METHODS
        ContractGuaranteePayment GetGuaranteePayment(int id);
        List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentApprovalSeqs(int guaranteePaymentId);
        #endregion
    }
}
