/*
 * Reads and updates approval templates through an injected Service Layer client. Get and Update
 * address a single template by Code under the approval templates entity path.
 * GetApprovalTemplatesParams uses a different path enum and unwraps a list from a wrapper object.
 */
using SapHanaServiceLayerClient.Domain.B1;
using SapHanaServiceLayerClient.Service;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals.Repositories
{
    public class ApprovalTemplateRepository : IApprovalTemplateRepository
    {
        private readonly IBusinessOneServiceLayer _businessOneServiceLayer;
        private readonly ServiceLayerPathEntitiesEnum ApprovalTemplatePath = ServiceLayerPathEntitiesEnum.APPROVAL_TEMPLATES;

        public ApprovalTemplateRepository(IBusinessOneServiceLayer businessOneServiceLayer)
        {
            _businessOneServiceLayer = businessOneServiceLayer;
        }

        public ApprovalTemplateSbo Get(int code)
            => _businessOneServiceLayer.GetByIdentity<ApprovalTemplateSbo>(ApprovalTemplatePath, code);

        public void Update(ApprovalTemplateSbo approvalTemplate)
            => _businessOneServiceLayer.Update(ApprovalTemplatePath, approvalTemplate.Code, approvalTemplate);

        public IEnumerable<ApprovalTemplatesParamSbo> GetApprovalTemplatesParams()
        {
            var path = ServiceLayerPathEnum.APPROVAL_TEMPLATES;
            // The response is read into the wrapper class below, and only its
            // ApprovalTemplatesParams list is returned.
            var approvalTemplatesParams = _businessOneServiceLayer.ServiceLayerGet<ApprovalTemplatesParamsSbo>(path);
            return approvalTemplatesParams.ApprovalTemplatesParams;
        }
    }

    /// <summary>
    /// Wrapper that the params query response is read into.
    /// </summary>
    class ApprovalTemplatesParamsSbo
    {
        public List<ApprovalTemplatesParamSbo> ApprovalTemplatesParams { get; set; }
    }
}
