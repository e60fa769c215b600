/*
 * Records that a substitute user approves for another user between DateStart and DateEnd. It also
 * holds an Active flag and the create and update audit fields.
 */
using System;

namespace ContractOne.Domain.Approvals.ApprovalSubstitutes
{
    public class ApprovalSubstitute
    {
        public int Id { get; set; }
        public string UserApprovalCode { get; set; }
        public string UserApprovalName { get; set; }
        public string UserSubstituteCode { get; set; }
        public string UserSubstituteName { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public bool Active { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
        public string UserName { get; set; }
    }
}
