/*
 * Turns SAP Business One approval templates on and off through the DI API ApprovalTemplatesService
 * taken from the given company. Activation loads a template by its code and sets IsActive to yes.
 * Deactivation takes an already loaded template, so the object returned by activation can be
 * passed back to switch it off again.
 */
using ContractOne.Domain.Sbo.ApprovalTemplates;
using SAPbobsCOM;

namespace ContractOne.Infra.Linq2Db.Sbo;

public class ApprovalTemplateSboRepository: IApprovalTemplateSboRepository
{
    public ApprovalTemplatesService GetApprovalTemplatesService(ICompany company)
    {
        return company.GetCompanyService().GetBusinessService(ServiceTypes.ApprovalTemplatesService) as ApprovalTemplatesService;
    }

    public ApprovalTemplate ActiveApprovalTemplate(ICompany company, int codeAuthorization)
    {
        var approvalTemplateService = GetApprovalTemplatesService(company);
        var approvalTemplateParams = approvalTemplateService?.GetDataInterface(ApprovalTemplatesServiceDataInterfaces.atsApprovalTemplateParams) as ApprovalTemplateParams;
        approvalTemplateParams.Code = codeAuthorization;

        ApprovalTemplate approvalTemplate = approvalTemplateService.GetApprovalTemplate(approvalTemplateParams);
        // The change is saved with UpdateApprovalTemplate, and the same updated object is
        // returned.
        approvalTemplate.IsActive = BoYesNoEnum.tYES;
        approvalTemplateService.UpdateApprovalTemplate(approvalTemplate);
        return approvalTemplate;
    }

    public void DisableApprovalTemplates(ICompany company, ApprovalTemplate approvalTemplate)
    {
        var approvalTemplateService = GetApprovalTemplatesService(company);
        // A template that is already inactive is left as is, so no update call is made.
        if (approvalTemplate.IsActive == BoYesNoEnum.tNO) return;
        approvalTemplate.IsActive = BoYesNoEnum.tNO;
        approvalTemplateService.UpdateApprovalTemplate(approvalTemplate);
    }
}
