/*
 * Declares storage for ApprovalUser: list, add, remove, update, list by level id, and one user by
 * sequence id and name. It also lists the users for a given ApprovalFlow and name, and returns a
 * string code for an ApprovalPlaceEnum and a user code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalUserRepository
    {
        List<ApprovalUser> GetAll();
        void Add(ApprovalUser approvalUser);
        void Remove(ApprovalUser approvalUser);
        void Update(ApprovalUser approvalUser);
        List<ApprovalUser> GetByLevelId(int id);
        ApprovalUser GetByParams(int sequenceId, string userName);

        List<ApprovalUser> GetApprovalUser(ApprovalFlow approval, string userName);

        public string GetUserApprovalCode(Approvals.ApprovalPlaceEnum place, string userCode);
    }
}
