/*
 * Declares operations on approval templates and approval requests, both through direct calls and
 * through SAPbobsCOM ApprovalTemplate objects, plus logging of web approvals and document approval
 * updates.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Sbo.Documents;

namespace ContractOne.Domain.Sbo.ApprovalsSboRepository;

public interface IApprovalSboRepository
{
    bool ActiveApprovalTemplates(PurchaseObjectTypeEnum purchaseObjType, List<int> modelsId);

    void DisableApprovalTemplates(PurchaseObjectTypeEnum purchaseObjType, List<int> modelsId);

    void DesactiveDirect(int code);

    void UpdateDocumentApprovalByEnum(int docEntry, int objType, int draftKey);

    void InsertLogWebApproval(Document document, string userCode, string password, string status);

    bool ActiveDirect(int code);

    int GetWtdCodeOWDD(int wddCode);

    bool IsActiveDirect(int wddCode);

    /// <summary>
    /// The returned list has the same type that DisableApprovalTemplatesByDiApi takes, so this
    /// result can be passed straight back to it.
    /// </summary>
    List<SAPbobsCOM.ApprovalTemplate> ActiveApprovalTemplatesByDiApi(List<int> modelsId);

    void DisableApprovalTemplatesByDiApi(List<SAPbobsCOM.ApprovalTemplate> approvalTemplates);

    void UpdateDocConfirmationIsAutorizedApproval(Document document, string userCode, string password, string status);
}
