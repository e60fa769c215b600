/*
 * Records one approval step for a disagreement contract. StatusEnum reads StatusId as a cast, and
 * only the class itself can set it through the enum.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using System;

namespace ContractOne.Domain.Approvals;

public class DisagreementContractApproval
{
    public DisagreementContractApproval() { }
    public int Id { get; set; }
    public int DisagreementContractId { get; set; }
    public int ApprovalSequenceId { get; set; }
    public int SeqId { get; set; }
    public string UserName { get; set; }
    public int StatusId { get; set; }
    public DateTime DateAdd { get; set; }
    public DateTime DateUpdate { get; set; }
    public string Reason { get; set; }
    public ContractStatusEnum StatusEnum { get { return (ContractStatusEnum)StatusId; } private set { StatusId = value.To<int>(); } }
}
