/*
 * Internal contract each document kind implements for approval, identified by its Place. Members
 * cover line ids, quantities and totals, and the WasAll/WasAny checks on line state. They also
 * cover line-level setters (pending, approved with a quantity, disapproved, correction requested,
 * cancelled), document-level setters (in approval, disapproved, partially approved, approved), and
 * correction and reopening. Both approve setters take an optional accountMeasurement that defaults
 * to empty.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Approvals;

internal interface IApprovalDocumentService
{
    ApprovalPlaceEnum Place { get; }

    IEnumerable<int> GetLineIds(int docId);

    int GetCompanyId(int companyId);

    decimal GetQuanity(int docLineId);

    decimal GetTotalForAprove(int docBaseId);

    bool WasAllLinesFinished(int docBaseId);

    bool WasAllLinesDisapproved(int docBaseId);

    bool WasAllLinesApproved(int docBaseId);

    bool WasAnyLineApproved(int docBaseId);

    void SetAllLinesToApprove(int docBaseId, string message);

    void SetLineToDisaprove(int docId, int doLineId, string userName, string message);

    void SetLineToPending(int docId, int lineId);

    void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "");

    void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment);

    void SetLineToCancel(int docId, int docLineId);

    void SetDocToInApproving(int docId, string userName);

    void SetDocToDisaproved(int docBaseId, string userName, string comments);

    void SetDocToPartialApproved(int docBaseId, string userName, string comments);

    void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "");

    void CorrectionDoc(int lines, string pUserName, string pComment);

    void ReopenDocumment(int pDocId);
}
