/*
 * Applies a signature outcome. It stores a signed file, or a cancelled or declined status, on a
 * document attach, and approves or disapproves a contract from integration approvals and flows. It
 * also updates archives, saves attach file history, and checks whether a contract is pending
 * approval.
 */
using System.Collections.Generic;
using System.IO;
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives;
using ContractOne.DI.Contracts;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public interface ISignProviderDocumentApprovalService
    {
        void SetDocAttachSigned(int docAttachId, MemoryStream file);
        void SetDocAttachCancelledOrDeclined(int docAttachId, ContractDocumentAttachStatusEnum statusEnum);
        /// <summary>
        /// Approve and disapprove take the same four arguments and differ only in outcome.
        /// </summary>
        void ApproveContract(List<SignProviderIntegrationApproval> integrationApprovals, List<ApprovalFlow> flows, string userName, int contractId);
        void DisaproveContract(List<SignProviderIntegrationApproval> integrationApprovals, List<ApprovalFlow> flows, string userName, int contractId);
        void UpdateArchive(Archive archive, MemoryStream file);
        void SaveAttachFileHist(int docAttachId, MemoryStream file);
        bool IsContractPendingApproval(int contractId);
    }
}
