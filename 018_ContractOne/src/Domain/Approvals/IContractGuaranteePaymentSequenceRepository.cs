/*
 * Declares storage for guarantee-payment approval sequences: add, remove, update, and fetch by id
 * or by sequence id. It also lists the sequences of one guarantee payment.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IContractGuaranteePaymentSequenceRepository
    {
        void Add(ContractGuaranteePaymentApprovalSequence approvalSequenceUser);
        void Remove(ContractGuaranteePaymentApprovalSequence approvalSequenceUser);
        void Update(ContractGuaranteePaymentApprovalSequence approvalSequenceUser);

        ContractGuaranteePaymentApprovalSequence GetById(int id);
        ContractGuaranteePaymentApprovalSequence GetBySequenceId(int id);

        List<ContractGuaranteePaymentApprovalSequence> GetListByContractGuaranteePaymentId(int ContractGuaranteePaymentId);

        /// <summary>
        /// Both pending queries take only a payment id. Unlike the down-payment repository, neither
        /// has a user-name parameter.
        /// </summary>
        List<ContractGuaranteePaymentApprovalSequence> GetByGuaranteePaymentUserIsPending(int contractDownPaymentId);
        List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentSequencePendings(int contractDownPaymentId);
    }
}
