/*
 * Declares approval range services: listing range types, and running a range query column either
 * against a range or against a raw query string. It also reads an int value and validates a query
 * result.
 */
using ContractOne.Domain.Approvals;

namespace ContractOne.Domain.Services.Approvals;

public interface IApprovalRangeService
{
    List<ApprovalRangeType> GetTypes();

    int GetQueryValue(ApprovalPatternRangeQueryColumn queryColumn, ApprovalRange range);

    ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, ApprovalRange range);

    void ValidQueryResult(ApprovalPatternRangeQueryResult table);

    ApprovalPatternRangeQueryResult ExecuteQuery(ApprovalPatternRangeQueryColumn queryColumn, string query);
}
