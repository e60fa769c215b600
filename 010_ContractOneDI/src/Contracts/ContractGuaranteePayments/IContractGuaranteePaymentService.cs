/*
 * Handles the guarantee payment life cycle: reads, add and update, provisioning, cancel and a user
 * check.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractGuaranteePayments
{
    public interface IContractGuaranteePaymentService
    {
        #region METHODS
        ContractGuaranteePayment GetGuaranteePayment(int id);
        List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentApprovalSeqs(int guaranteePaymentId);
        void AddGuaranteePayment(ContractGuaranteePayment guaranteePayment);
        void UpdateGuaranteePayment(ContractGuaranteePayment guaranteePayment);
        /// <summary>
        /// Provisioning and Cancel both take the whole payment object rather than an id.
        /// </summary>
        void PaymentProvisioning(ContractGuaranteePayment guaranteePayment);
        void Cancel(ContractGuaranteePayment guaranteePayment);
        void ValidClassificationUser(int contractId);
        #endregion
    }
}
