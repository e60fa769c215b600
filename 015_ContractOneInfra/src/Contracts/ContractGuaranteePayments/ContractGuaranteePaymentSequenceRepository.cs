using ContractOne.Domain;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Helper;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.Infra.Contracts.ContractGuaranteePayments;

/// <summary>
/// Approval sequence rows of a guarantee payment: one row per approval step, pending until the
/// step is judged.
/// </summary>
public class ContractGuaranteePaymentSequenceRepository : BaseRepository<ContractGuaranteePaymentApprovalSequence>, IContractGuaranteePaymentSequenceRepository
{
    public ContractGuaranteePaymentSequenceRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(ContractGuaranteePaymentApprovalSequence approvalSequenceUser)
    {
        base.Add(approvalSequenceUser);
    }

    public void Remove(ContractGuaranteePaymentApprovalSequence approvalSequenceUser)
    {
        base.Remove(null, approvalSequenceUser);
    }

    public void Update(ContractGuaranteePaymentApprovalSequence approvalSequenceUser)
    {
        base.Update(approvalSequenceUser);
    }

    public ContractGuaranteePaymentApprovalSequence GetById(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    /// <summary>
    /// The approval flow hands over the Id of a pending sequence row (the first of
    /// GetGuaranteePaymentSequencePendings), so the row is found by its own Id.
    /// </summary>
    public ContractGuaranteePaymentApprovalSequence GetBySequenceId(int id)
    {
        return GetRecordBy(x => x.Id == id);
    }

    public List<ContractGuaranteePaymentApprovalSequence> GetListByContractGuaranteePaymentId(int ContractGuaranteePaymentId)
    {
        return GetListBy(x => x.ContractGuaranteePaymentId == ContractGuaranteePaymentId);
    }

    /// <summary>
    /// Pending rows of the payment joined to the users of their approval sequence: each user of a
    /// step gives its own row, named in UserName, ordered by the step.
    /// </summary>
    public List<ContractGuaranteePaymentApprovalSequence> GetByGuaranteePaymentUserIsPending(int contractDownPaymentId)
    {
        var pending = ContractStatusEnum.PendingApproval.To<int>();
        return Get(db =>
            (from sequence in GetTable(db)
             join user in GetTable<ApprovalSequenceUser>(db) on sequence.ApprovalSequenceId equals user.SequenceId
             where sequence.ContractGuaranteePaymentId == contractDownPaymentId && sequence.StatusId == pending
             orderby sequence.SeqId
             select new ContractGuaranteePaymentApprovalSequence
             {
                 Id = sequence.Id,
                 ContractGuaranteePaymentId = sequence.ContractGuaranteePaymentId,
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
    public List<ContractGuaranteePaymentApprovalSequence> GetGuaranteePaymentSequencePendings(int contractDownPaymentId)
    {
        var pending = ContractStatusEnum.PendingApproval.To<int>();
        return GetListBy(x => x.ContractGuaranteePaymentId == contractDownPaymentId && x.StatusId == pending)
            .OrderBy(x => x.SeqId)
            .ToList();
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
        string tableName = AddonHelper.AddonPrefix("ContractGuaranteePaymentApprovalSequence");
        fluentMappingBuilder
            .Entity<ContractGuaranteePaymentApprovalSequence>()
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
