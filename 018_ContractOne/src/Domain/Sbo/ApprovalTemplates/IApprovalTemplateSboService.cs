/*
 * Activates templates for many authorization codes, disables templates in bulk, and checks a
 * document with given remarks for approval, answering with a PreInvoiceStatusEnum.
 */
using ContractOne.Domain.Billings;
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.ApprovalTemplates;

public interface IApprovalTemplateSboService
{
    IEnumerable<ApprovalTemplate> ActiveApprovalTemplate(ICompany company, IEnumerable<int> codeAuthorizations);

    void DisableApprovalTemplates(ICompany company,
        IEnumerable<ApprovalTemplate> approvalTemplates);

    PreInvoiceStatusEnum CheckForApproval(IDocuments document, string remarks);
}
