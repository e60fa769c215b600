/*
 * Reads an ApprovalTemplateSbo by its integer code, writes it back through Update, and lists
 * approval template parameters separately.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals.Repositories
{
    public interface IApprovalTemplateRepository
    {
        ApprovalTemplateSbo Get(int code);
        void Update(ApprovalTemplateSbo approvalTemplate);
        IEnumerable<ApprovalTemplatesParamSbo> GetApprovalTemplatesParams();
    }
}
