/*
 * Names the SQL parameter (@documentId) and result column (result) that a range query uses to
 * receive a document id.
 */
namespace ContractOne.Domain.Approvals;

public class ApprovalPatternRangeQueryColumn
{
    public int DocumentId { get; set; }

    public struct QueryColumns
    {
        public static readonly string DocumentId = "@documentId";
    }

    public struct QueryResultColumns
    {
        public static readonly string Result = "result";
    }
}
