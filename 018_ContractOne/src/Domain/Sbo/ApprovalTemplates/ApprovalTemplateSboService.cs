/*
 * Wraps approval template handling around the repository and DI API documents.
 * ActiveApprovalTemplate and DisableApprovalTemplates work on templates fetched or updated through
 * the repository, while CheckForApproval asks a document which templates apply and classifies it
 * as pending or approved.
 */
using ContractOne.Domain.Billings;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.Domain.Sbo.ApprovalTemplates
{
    public class ApprovalTemplateSboService : IApprovalTemplateSboService
    {
        private readonly IApprovalTemplateSboRepository _approvalTemplateSboRepository;
        
        
        public ApprovalTemplateSboService(IApprovalTemplateSboRepository approvalTemplateSboRepository) => this._approvalTemplateSboRepository = approvalTemplateSboRepository;

        public IEnumerable<ApprovalTemplate> ActiveApprovalTemplate(ICompany company, IEnumerable<int> codeAuthorizations)
        {
            var approvals = new List<ApprovalTemplate>();
            
            foreach (var item in codeAuthorizations)
            {
                // Zero codes are skipped without a repository call; for codes [0, 5, 7] two
                // templates are fetched and returned in input order, each added as the repository
                // returns it.
                if (item == 0) continue;
                var tempApprove = _approvalTemplateSboRepository.ActiveApprovalTemplate(company, item);
                approvals.Add(tempApprove);
            }

            return approvals;
        }

        public void DisableApprovalTemplates(ICompany company, IEnumerable<ApprovalTemplate> approvalTemplates)
        {
            // The templates service is fetched once and reused for every update in the loop.
            var apTempService = _approvalTemplateSboRepository.GetApprovalTemplatesService(company);

            foreach (var tempApprove in approvalTemplates)
            {
                // Templates already inactive are not sent again, so only templates that change
                // cause an update call.
                if (tempApprove.IsActive == BoYesNoEnum.tNO) continue;
                tempApprove.IsActive = BoYesNoEnum.tNO;
                apTempService.UpdateApprovalTemplate(tempApprove);
            }
        }

        public PreInvoiceStatusEnum CheckForApproval(IDocuments document, string remarks)
        {
            var retorno = 0;
            // The result is Pending only when this call returns 0 and the document then reports a
            // positive ApprovalTemplatesID; every other path ends in Approved.
            retorno = document.GetApprovalTemplates();

            if (retorno == 0)
            {
                if (document.Document_ApprovalRequests.ApprovalTemplatesID > 0)
                {
                    if (!string.IsNullOrEmpty(remarks))
                    {
                        for (int i = 1;
                             i <= document.Document_ApprovalRequests.Count;
                             i++)
                        {
                            document.Document_ApprovalRequests.SetCurrentLine(i - 1);
                            document.Document_ApprovalRequests.Remarks = remarks;
                        }
                    }

                    return PreInvoiceStatusEnum.Pending;
                }
            }
            return PreInvoiceStatusEnum.Approved;
        }
    }
}
