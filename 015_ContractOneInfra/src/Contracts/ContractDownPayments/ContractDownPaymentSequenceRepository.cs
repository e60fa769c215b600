using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractDownPayments;

/// <summary>
/// Approval sequence rows of a down payment: one row per approval step, pending until the
/// step is judged.
/// </summary>
public class ContractDownPaymentSequenceRepository : BaseRepository<ContractDownPaymentApprovalSequence>, IContractDownPaymentSequenceRepository
{
    public ContractDownPaymentSequenceRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(ContractDownPaymentApprovalSequence approvalSequenceUser)
    {
        base.Add(approvalSequenceUser);
    }

    public void Remove(ContractDownPaymentApprovalSequence approvalSequenceUser)
    {
        base.Remove(null, approvalSequenceUser);
    }

    public void Update(ContractDownPaymentApprovalSequence approvalSequenceUser)
    {
        base.Update(approvalSequenceUser);
    }

    public ContractDownPaymentApprovalSequence GetById(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    /// <summary>
    /// The approval flow hands over the Id of a pending sequence row (the first of
    /// GetByDownPaymentIsPending), so the row is found by its own Id.
    /// </summary>
    public ContractDownPaymentApprovalSequence GetBySequenceId(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public List<ContractDownPaymentApprovalSequence> GetListByContractDownPaymentId(int ContractDownPaymentId)
    {
        return GetListBy(x => x.ContractDownPaymentId == ContractDownPaymentId);
    }

    /// <summary>
    /// Pending rows of the payment joined to the users of their approval sequence, kept to the
    /// given user: each step the user belongs to gives a row, ordered by the step.
    /// </summary>
    public List<ContractDownPaymentApprovalSequence> GetByDownPaymentUserIsPending(int contractDownPaymentId, string userName)
    {
        var pending = ContractStatusEnum.PendingApproval.To<int>();
        return Get(db =>
            (from sequence in GetTable(db)
             join user in GetTable<ApprovalSequenceUser>(db) on sequence.ApprovalSequenceId equals user.SequenceId
             where sequence.ContractDownPaymentId == contractDownPaymentId && sequence.StatusId == pending && user.UserName == userName
             orderby sequence.SeqId
             select new ContractDownPaymentApprovalSequence
             {
                 Id = sequence.Id,
                 ContractDownPaymentId = sequence.ContractDownPaymentId,
                 ApprovalSequenceId = sequence.ApprovalSequenceId,
                 SeqId = sequence.SeqId,
                 StatusId = sequence.StatusId,
                 DateAdd = sequence.DateAdd,
                 DateUpdate = sequence.DateUpdate,
                 Reason = sequence.Reason,
                 UserName = user.UserName
             }).ToList());
    }

    /// <summary>
    /// Pending rows of the payment, in step order.
    /// </summary>
    public List<ContractDownPaymentApprovalSequence> GetByDownPaymentIsPending(int contractDownPaymentId)
    {
        var pending = ContractStatusEnum.PendingApproval.To<int>();
        return GetListBy(x => x.ContractDownPaymentId == contractDownPaymentId && x.StatusId == pending)
            .OrderBy(x => x.SeqId)
            .ToList();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        string tableName = AddonHelper.AddonPrefix("ContractDownPaymentApprovalSequence");
        fluentMappingBuilder
            .Entity<ContractDownPaymentApprovalSequence>()
            .HasTableName(tableName)
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id)
            .Ignore(x => x.StatusEnum);

        fluentMappingBuilder
            .Entity<ApprovalSequenceUser>()
            .HasTableName(AddonHelper.AddonPrefix("ApprovalSequenceUser"))
            .HasPrimaryKey(x => x.Id)
            .HasIdentity(x => x.Id);
    }
}
