/*
 * Holds a view of one approval sequence with its status, user, dates, name and approvers, plus a
 * small id and name pair used for approver users.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals.ApprovalFlowModels;

public class ApprovalSequenceViewModel
{
    /// <summary>
    /// Creates Approvers empty so callers can add to it without a null check.
    /// </summary>
    public ApprovalSequenceViewModel()
    {
        Approvers = new List<ApprovalSequenceUser>();
    }
    public int Id { get; set; }
    public int StatusId { get; set; }
    public int ApprovalSeqId { get; set; }
    public string UserName { get; set; }
    public DateTime? InclusionDate { get; set; }
    public DateTime? UpdateDate { get; set; }
    public string ApprovalName { get; set; }
    public List<ApprovalSequenceUser> Approvers { get; set; }
}

public class ApprovalUserSeqViewModel
{
    public int Id { get; set; }
    public string Name { get; set; }
}
