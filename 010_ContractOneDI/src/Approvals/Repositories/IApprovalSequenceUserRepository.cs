/*
 * Reads the users assigned to an approval sequence by sequence id.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Approvals.Repositories;

public interface IApprovalSequenceUserRepository
{
    List<ApprovalSequenceUser> GetBySequence(int sequenceId);
}
