/*
 * Stands apart from IApprovalService yet declares most of its members itself, so implementations
 * cannot be handled through that base type. GetLineIds returns the line ids for a document.
 * Separate calls set a line to approved, disapproved, pending or correction, and set the document
 * to in-approving, approved or disapproved.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using System.Collections.Generic;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Security.Settings;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalContractService
    {
        IEnumerable<int> GetLineIds(int docId);
        ApprovalPlaceEnum Place { get; }

        int GetCompanyId(int companyId);
        decimal GetQuanity(int docLineId);
        decimal GetTotalForAprove(int docBaseId);

        void SetLineToDisaprove(int docId, int doLineId, string userName, string message);
        /// <summary>
        /// Unlike the other line setters, approval also receives the Contract and the Setting, so
        /// callers must have both at hand before approving a line.
        /// </summary>
        void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, Contract contract, Setting setting);
        void SetLineToCorrection(ApprovalFlow approvalFlow);
        void SetDocToInApproving(int docId, string userName);
        void SetDocToDisaproved(int docBaseId, string userName, string comments);
        void SetDocToApproved(int docBaseId, string userName, string comments);
        void SetLineToPending(int docId, int docLInedId);
    }
}
