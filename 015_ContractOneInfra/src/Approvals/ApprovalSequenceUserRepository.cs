/*
 * Reads the approver user rows attached to one approval sequence step from the DBContractOne
 * tables.
 */
using ContractOne.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using Obberel.DI;

namespace ContractOne.Infra.Approvals;

// Factory here is the add-on's DBContractOne factory of 010, not this assembly's ContractOne.Infra.Factory.
using Factory = ContractOne.DI.Factory;

public class ApprovalSequenceUserRepository : IApprovalSequenceUserRepository
{
    /// <summary>
    /// Returns every user row whose SequenceId matches, the same link the approval joins use; an
    /// empty list means the step has no approvers.
    /// </summary>
    public List<ApprovalSequenceUser> GetBySequence(int sequenceId)
    {
        var sequenceUserCtn = Factory.DBContractOne.CreateObject<ApprovalSequenceUser>();

        var query = new TableQuery(sequenceUserCtn);
        query.Where.Add(new(sequenceUserCtn.Collumns[ApprovalSequenceUser.FieldsName.SequenceId], sequenceId));

        return sequenceUserCtn.FillCollection<ApprovalSequenceUser>(query);
    }
}
