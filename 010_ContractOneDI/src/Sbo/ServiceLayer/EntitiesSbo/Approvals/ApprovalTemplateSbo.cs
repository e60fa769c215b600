/*
 * Plain data shape for an approval template, fetched and updated by ApprovalTemplateRepository;
 * IsActive is held as a string.
 */
namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Approvals
{
    public class ApprovalTemplateSbo
    {
        public int Code { get; set; }
        public string Name { get; set; }
        public string Remarks { get; set; }
        public string IsActive { get; set; }
    }
}
