/*
 * Declares reading confirmation codes for a draft document and cancelling an approval request by
 * wddCode.
 */
using ContractOne.Domain.MarketingDocuments;

namespace ContractOne.Domain.Sbo;

public interface IDraftDocumentSboRepository
{
    List<DocumentsForconfirmation> GetDocConfirmationCode(int draftDocEntry, int objType);

    void CancelApprovalRequest(int wddCode);
}
