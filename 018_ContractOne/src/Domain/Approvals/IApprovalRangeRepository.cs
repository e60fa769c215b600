/*
 * Declares storage for ApprovalRange: add, remove, update, list all, list by pattern id, and fetch
 * by id. It also lists ApprovalRangeType values, and ExecuteConsult takes a query string and
 * returns an ApprovalPatternRangeQueryResult.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalRangeRepository
    {
        void Add(ApprovalRange approvalRange);
        void Remove(ApprovalRange approvalRange);
        void Update(ApprovalRange approvalRange);

        List<ApprovalRange> GetAll();

        List<ApprovalRangeType> GetAllTypes();

        List<ApprovalRange> GetByPatternId(int id);

        ApprovalRange GetById(int rangeId);

        ApprovalPatternRangeQueryResult ExecuteConsult(string newQuery);
    }
}
