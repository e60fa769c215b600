/*
 * Approve and Disapprove each take a batch of Document records plus a user code and password, and
 * return a DocumentApprovalException<Document> rather than void; two read calls give a flow detail
 * for a DocumentPurchase and a decimal per document line id.
 */
using System.Collections.Generic;

using ContractOne.Domain.Exeptions;
using ContractOne.Domain.DocumentsPurchase;
using ContractOne.Domain.Sbo.Documents;
using ContractOne.Domain.Enums;
using ContractOne.Domain;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalDocumentService
    {
        DocumentApprovalException<Document> Approve(List<Document> pendingDocuments, string userCode, string userPass);
        DocumentApprovalException<Document> Disapprove(List<Document> pendingDocuments, string userCode, string userPass, string remakes);
        ApprovalFlowDetail GetDetail(DocumentPurchase documentPurchase);
        decimal GetQuanity(int docLineId);
    }
}
