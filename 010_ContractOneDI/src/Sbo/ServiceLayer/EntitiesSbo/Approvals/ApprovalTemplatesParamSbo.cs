/*
 * Minimal code-and-name pair listed by ApprovalTemplateRepository.GetApprovalTemplatesParams.
 */
namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals
{
    public class ApprovalTemplatesParamSbo
    {
        public int Code { get; set; }
        public string Name { get; set; }
    }
}
