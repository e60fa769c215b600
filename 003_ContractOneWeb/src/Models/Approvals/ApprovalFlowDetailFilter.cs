/*
 * Request body naming a document by entry and object type, with optional comments.
 */
namespace ContractOne.Web.Models.Approvals
{
    public class ApprovalFlowDetailFilter
    {
        public int DocEntry { get; set; }

        public string? Comments { get; set; }

        public int ObjType { get; set; }
    }
}
