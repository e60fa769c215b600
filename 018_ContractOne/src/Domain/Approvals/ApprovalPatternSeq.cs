/*
 * LinqToDB row of IV_C1_ApprovalPatternSeq: one approval level inside a range, linked by RangeId
 * and ordered by SeqId. It holds its display colors as integers, two behavior flags and its
 * approvers in Approvers.
 */
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalPatternSeq")]
    public class ApprovalPatternSeq
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column]
        public int RangeId { get; set; }

        [Column]
        public int SeqId { get; set; }

        [Column]
        public string? Name { get; set; }

        [Column]
        public int BackColor { get; set; }

        [Column]
        public int ForeColor { get; set; }

        [Column]
        public bool ApproveLowerSequences { get; set; }

        [Column]
        public bool UseSignProvider { get; set; }

        public List<ApprovalPatternSeqUser>? Approvers { get; set; }

        public ApprovalPatternSeq() { }

        /// <summary>
        /// Copies every column except Id and leaves Approvers null. Because RangeId is kept, a copy
        /// for another range needs it reassigned, and its approvers must be copied separately.
        /// </summary>
        public ApprovalPatternSeq(ApprovalPatternSeq approvalPatternSeq)
        {
            RangeId = approvalPatternSeq.RangeId;
            SeqId = approvalPatternSeq.SeqId;
            Name = approvalPatternSeq.Name;
            BackColor = approvalPatternSeq.BackColor;
            ForeColor = approvalPatternSeq.ForeColor;
            ApproveLowerSequences = approvalPatternSeq.ApproveLowerSequences;
            UseSignProvider = approvalPatternSeq.UseSignProvider;
        }
    }
}
