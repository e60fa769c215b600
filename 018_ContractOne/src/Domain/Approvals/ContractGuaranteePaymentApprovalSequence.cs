/*
 * Records one approval step for a contract guarantee payment, with the sequence, user, status,
 * dates and reason. Here both dates are non-nullable.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using System;

namespace ContractOne.Domain.Approvals;

public class ContractGuaranteePaymentApprovalSequence
{
    public ContractGuaranteePaymentApprovalSequence() { }
    public int Id { get; set; }
    public int ContractGuaranteePaymentId { get; set; }
    public int ApprovalSequenceId { get; set; }
    public int SeqId { get; set; }
    public string UserName { get; set; }
    public int StatusId { get; set; }
    public DateTime DateAdd { get; set; }
    public DateTime DateUpdate { get; set; }
    public string Reason { get; set; }
    /// <summary>
    /// The setter is private, so outside code changes status through StatusId while StatusEnum
    /// reads it back as a cast.
    /// </summary>
    public ContractStatusEnum StatusEnum { get { return (ContractStatusEnum)StatusId; } private set { StatusId = value.To<int>(); } }
}
