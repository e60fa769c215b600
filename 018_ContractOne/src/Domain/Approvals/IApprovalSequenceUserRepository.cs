/*
 * Declares storage for ApprovalSequenceUser: add, remove, update, and GetByKet for a single record
 * by id. It also has two list lookups that each take one sequence id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalSequenceUserRepository
    {
        void Add(ApprovalSequenceUser approvalSequenceUser);
        void Remove(ApprovalSequenceUser approvalSequenceUser);
        void Update(ApprovalSequenceUser approvalSequenceUser);
        ApprovalSequenceUser GetByKet(int id);

        List<ApprovalSequenceUser> GetBySequenceId(int id);

        List<ApprovalSequenceUser> GetByApprovalSeqId(int approvalSeqId);

    }
}
