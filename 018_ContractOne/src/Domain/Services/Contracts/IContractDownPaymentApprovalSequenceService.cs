/*
 * Maintains ContractDownPaymentApprovalSequence entries. Add takes a whole list at once, while
 * Update and Cancel each take a single entry; entries are listed by down-payment id.
 */
using ContractOne.Domain.Approvals;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractDownPaymentApprovalSequenceService
    {
        void Update(ContractDownPaymentApprovalSequence approvalSequenceUser);

        List<ContractDownPaymentApprovalSequence> GetListByContractDownPaymentId(int ContractDownPaymentId);

        void Cancel(ContractDownPaymentApprovalSequence approvalSequenceUser);

        void Add(List<ContractDownPaymentApprovalSequence> listApprovalSequenceUser);
    }
}
