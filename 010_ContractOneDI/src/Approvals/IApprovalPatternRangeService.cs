/*
 * Approval ranges driven by queries: list range types, validate a range's query or a result table,
 * and execute a range's query or raw query text for a given column.
 */
using Obberel.DI;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Approvals;

public interface IApprovalPatternRangeService
{
    List<ApprovalRangeType> GetTypes();

    int GetQueryValue(ApprovalPatternRangeQueryColumn queryColumn, ApprovalPatternRange range);

    void ValidateQuery(ApprovalPatternRange range);

    ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, ApprovalPatternRange range);

    void ValidQueryResult(DataTable table);

    ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, string query);
}
