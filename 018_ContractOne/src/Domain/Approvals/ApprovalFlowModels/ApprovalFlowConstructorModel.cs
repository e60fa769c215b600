/*
 * Bundles what is needed to build one approval flow entry: pattern, range, level, purchase line,
 * status, reason and approving user. It does this as public fields, not properties.
 */
using ContractOne.Domain.DocumentsPurchase;

namespace ContractOne.Domain.Approvals.ApprovalFlowModels;
public class ApprovalFlowConstructorModel
{
    public ApprovalPattern approvalPattern;
    public ApprovalRange approvalRange;
    public ApprovalLevel approvalLevel;
    public DocumentPurchaseLine documentPurchaseLine;
    public ApprovalFlowStatusEnum approvalFlowStatusEnum;
    public string reason;
    public string userApproval;
}
