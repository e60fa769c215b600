/*
 * LinqToDB row of IV_C1_ApprovalPatternSeqUser that attaches one approver user name to a level
 * through SequenceId.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalPatternSeqUser")]
    public class ApprovalPatternSeqUser
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column]
        public int SequenceId { get; set; }

        [Column]
        public string? UserName { get; set; }

        public ApprovalPatternSeqUser() { }
        /// <summary>
        /// Id is not copied, and SequenceId is, so a copy made for another level must have it
        /// repointed.
        /// </summary>
        public ApprovalPatternSeqUser(ApprovalPatternSeqUser approvalPatternSeqUser)
        {
            SequenceId = approvalPatternSeqUser.SequenceId;
            UserName = approvalPatternSeqUser.UserName;
        }
    }
}
