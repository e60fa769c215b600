/*
 * Reads the users of an approval pattern sequence by sequence id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Approvals.Repositories
{
    public interface IApprovalPatternSeqUserRepository
    {
        List<ApprovalPatternSeqUser> GetBySequence(int sequenceId);
    }
}
