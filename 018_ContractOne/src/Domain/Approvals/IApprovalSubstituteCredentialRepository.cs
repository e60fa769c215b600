/*
 * Adds a substitute credential built from a user id, a password and a user code, and reads it back
 * by user id.
 */
using ContractOne.Domain.Approvals.ApprovalSubstitutes;

namespace ContractOne.Domain.Approvals
{
    public interface IApprovalSubstituteCredentialRepository
    {
        void Add(int userId, string password, string userCode);

        ApprovalSubstituteCredential GetById(int UserId);
    }
}
