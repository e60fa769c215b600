/*
 * Reads approval sequences by id and the per-document approval records for three kinds:
 * disagreement contracts, down payments and guarantee payments. For each kind there is a full list
 * by document id, a pending lookup for a user and a lookup by ContractStatusEnum status and user.
 * Each kind also has a GetXInfoToApproval method taking a list of user names. It returns a bool
 * and, through out parameters, a document approval id and a user name for approval.
 */
using ContractOne.DI.Contracts;
using System.Collections.Generic;

namespace ContractOne.DI.Approvals.Repositories;

public interface IApprovalSequenceRepository
{
    List<ApprovalSequence> GetBySeqId(int seqId);

    List<DisagreementContractApproval> GetDisagreementContractApprovals(int disagreementContractId);

    List<ContractDownPaymentApprovalSequence> GetDowPaymentApprovals(int downPaymentId);

    List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentApprovals(int guaranteePaymentId);

    DisagreementContractApproval GetDisagreementApprovalPending(int disagreementId, string userName);

    ContractDownPaymentApprovalSequence GetDowPaymentApprovalPending(int downPaymentId, string userName);

    ContractGuaranteePaymentApprovalSequence GetGuaranteePaymentApprovalPending(int guaranteePaymentId, string userName);

    DisagreementContractApproval GetDisagreementApproval(ContractStatusEnum status, int disagreementId, string userName);

    ContractDownPaymentApprovalSequence GetDowPaymentApproval(ContractStatusEnum status, int downPaymentId, string userName);

    ContractGuaranteePaymentApprovalSequence GetGuaranteePaymentApproval(ContractStatusEnum status, int guaranteePaymentId, string userName);

    bool GetDisagreementInfoToApproval(int disagreementId, List<string> userNames, out int docApprovationId, out string userNameToApproval);

    bool GetDowPaymentInfoToApproval(int downPaymentId, List<string> userNames, out int docApprovationId, out string userNameToApproval);

    bool GetGuaranteePaymentInfoToApproval(int downPaymentId, List<string> userNames, out int docApprovationId, out string userNameToApproval);
} 
