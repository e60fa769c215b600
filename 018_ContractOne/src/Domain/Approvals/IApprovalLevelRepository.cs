/*
 * Declares storage for ApprovalLevel: add, remove, update, list all or by range id, and fetch by
 * id. GetJoinedWithFlow returns a plain object, so callers must cast it to read it.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalLevelRepository
    {
        void Add(ApprovalLevel approvalLevel);
        void Remove(ApprovalLevel approvalLevel);
        void Update(ApprovalLevel approvalLevel);
        List<ApprovalLevel> GetAll();
        List<ApprovalLevel> GetByRangeId(int id);

        ApprovalLevel GetById(int id);
        object GetJoinedWithFlow(int flowId);
    }
}
