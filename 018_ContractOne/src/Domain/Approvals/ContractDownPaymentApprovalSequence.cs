/*
 * Records one approval step for a contract down payment: the sequence and step number, the user,
 * status, nullable add and update dates, and a reason. StatusEnum casts StatusId in both
 * directions.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using System;

namespace ContractOne.Domain.Approvals;

public class ContractDownPaymentApprovalSequence
{
    public ContractDownPaymentApprovalSequence() { }
    public int Id { get; set; }
    public int ContractDownPaymentId { get; set; }
    public int ApprovalSequenceId { get; set; }
    public int SeqId { get; set; }
    public string UserName { get; set; }
    public int StatusId { get; set; }
    public DateTime? DateAdd { get; set; }
    public DateTime? DateUpdate { get; set; }
    public string Reason { get; set; }
    public ContractStatusEnum StatusEnum { get { return (ContractStatusEnum)StatusId; } set { StatusId = value.To<int>(); } }

    /// <summary>
    /// Copies only the sequence Id and SeqId from the given sequence. The user, status, dates and
    /// reason are left as they were.
    /// </summary>
    public void FillBySequence(ApprovalSequence approvation)
    {
        ApprovalSequenceId = approvation.Id;
        SeqId = approvation.SeqId;
    }
}
