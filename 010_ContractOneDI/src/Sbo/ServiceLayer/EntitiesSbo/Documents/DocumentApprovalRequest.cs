/*
 * Plain data holder for a document approval request: template id and name, remarks, update flag.
 */
namespace ContractOne.DI.Sbo.ServiceLayer.EntitiesSbo.Documents;

public class DocumentApprovalRequest
{
	public int ApprovalTemplatesID { get; set; }
	public string Remarks { get; set; }
	public string ApprovalTemplatesName { get; set; }
	public string ActiveForUpdate { get; set; }
}
