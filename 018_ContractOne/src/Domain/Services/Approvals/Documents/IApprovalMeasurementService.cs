/*
 * Extends the shared approval contract with line approval, disapproval and correction keyed by
 * document id, line id and user name, plus a Disapprove that takes the whole Measurement. The
 * repeated base members share their signatures, so one implementation of each serves both
 * interfaces.
 */
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Measurements;

namespace ContractOne.Domain.Services.Approvals.Documents
{
    public interface IApprovalMeasurementService : IApprovalService
    {
        ApprovalPlaceEnum Place { get; }
        int GetCompanyId(int companyId);
        decimal GetQuanity(int docLineId);
        decimal GetTotalForAprove(int docBaseId);

        void SetLineToDisaprove(int docId, int doLineId, string userName, string message);
        void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string comments);
        void SetLineToCorrection(int docId, int doLineId, string userName, string message);
        void Disapprove(Measurement measurement);
    }
}
