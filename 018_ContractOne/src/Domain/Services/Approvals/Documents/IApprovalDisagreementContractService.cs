/*
 * An approval contract independent of IApprovalService that mixes two styles: id-based calls with
 * a user name and a message, and a line approval driven by an ApprovalFlow. Disapprove takes the
 * whole DisagreementContract, and SetDocToApprovedMeasurement is a separate document-level
 * approval.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalDisagreementContractService
    {
        ApprovalPlaceEnum Place { get; }
        int GetCompanyId(int companyId);
        decimal GetQuanity(int docLineId);
        decimal GetTotalForAprove(int docBaseId);

        void SetLineToDisaprove(int docId, int doLineId, string userName, string message);
        void SetLineToApproved(int docId, string userName, string comments);
        /// <summary>
        /// This overload adds the ApprovalFlow, the line id and the approved quantity to the user
        /// name and comments taken by the id-based overload.
        /// </summary>
        void SetLineToApproved(ApprovalFlow approvalFlow, int odcLineId, decimal quantityApproved, string userName, string comments);
        void SetLineToCorrection(int docId, int doLineId, string userName, string message);
        void SetDocToInApproving(int docId, string userName);
        void SetDocToDisaproved(int docBaseId, string userName, string comments);
        void Disapprove(DisagreementContract disagreementContract);
        void SetDocToApprovedMeasurement(int docBaseId, string userName, string comments);
    }
}
