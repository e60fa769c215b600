/*
 * Works with SAP Business One approval templates through a company: it gets the templates service,
 * activates a template by authorization code, and disables a template.
 */
using SAPbobsCOM;

namespace ContractOne.Domain.Sbo.ApprovalTemplates
{
    public interface IApprovalTemplateSboRepository
    {
        ApprovalTemplatesService GetApprovalTemplatesService(ICompany company);
        ApprovalTemplate ActiveApprovalTemplate(ICompany company, int codeAuthorization);

        void DisableApprovalTemplates(
            ICompany company,
            ApprovalTemplate approvalTemplate);
    }
}
