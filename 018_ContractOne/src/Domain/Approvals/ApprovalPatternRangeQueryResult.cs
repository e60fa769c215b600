/*
 * Maps a range query result in LinqToDB. Only Result is read from the column "result", and Table
 * and QueryFinal are excluded from the mapping.
 */
using LinqToDB.Mapping;
using System.Data;

namespace ContractOne.Domain.Approvals;

public class ApprovalPatternRangeQueryResult
{
    [NotColumn]
    public DataTable Table { get; set; }

    [NotColumn]
    public string QueryFinal { get; set; }

    [Column(Name = "result")]
    public int Result { get; set; }
}
