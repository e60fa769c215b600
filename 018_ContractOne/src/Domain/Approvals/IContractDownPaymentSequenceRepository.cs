/*
 * Declares storage for down-payment approval sequences: add, remove, update, and fetch by id or by
 * sequence id. It also lists the sequences of one down payment and has two pending queries.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IContractDownPaymentSequenceRepository
    {
        void Add(ContractDownPaymentApprovalSequence approvalSequenceUser);
        void Remove(ContractDownPaymentApprovalSequence approvalSequenceUser);
        void Update(ContractDownPaymentApprovalSequence approvalSequenceUser);

        ContractDownPaymentApprovalSequence GetById(int id);
        ContractDownPaymentApprovalSequence GetBySequenceId(int id);

        List<ContractDownPaymentApprovalSequence> GetListByContractDownPaymentId(int ContractDownPaymentId);
        /// <summary>
        /// The pending query that also takes a user name narrows the result to that user. The one
        /// below takes only the down payment id.
        /// </summary>
        List<ContractDownPaymentApprovalSequence> GetByDownPaymentUserIsPending(int contractDownPaymentId, string userName);
        List<ContractDownPaymentApprovalSequence> GetByDownPaymentIsPending(int contractDownPaymentId);
    }
}
