/*
 * LinqToDB row of IV_C1_ApprovalPatternRange: one value band of an approval pattern, linked to it
 * by PatternId. It holds its bounds, range type, optional query, contract type and its levels in
 * Sequences. The copy constructor copies the scalar columns, leaving out Id and Sequences, so a
 * copy starts with no levels.
 */
using ContractOne.Common.Extentions;
using ContractOne.Domain.Contracts;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Domain.Approvals
{
    [Table(Name = "IV_C1_ApprovalPatternRange")]
    public class ApprovalPatternRange
    {
        [Column(IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }

        [Column]
        public int PatternId { get; set; }

        [Column]
        public bool AnyValue { get; set; }

        [Column]
        public decimal InitialValue { get; set; }

        [Column]
        public decimal EndValue { get; set; }

        [Column]
        public int ApprovalRangeTypeId { get; set; }

        [Column]
        public bool ApprovalByQuery { get; set; }

        [Column]
        public string? Description { get; set; }

        [Column]
        public string? Query { get; set; }

        [Column]
        public int WtmCode { get; set; }

        /// <summary>
        /// Integer behind ContractTypeEnum; the enum setter stores the value converted by
        /// To&lt;int&gt;.
        /// </summary>
        [Column]
        public int ContractTypeId { get; set; }

        public ContractTypeEnum ContractTypeEnum { get => (ContractTypeEnum)ContractTypeId; set => ContractTypeId = value.To<int>(); }

        public List<ApprovalPatternSeq>? Sequences { get; set; }

        /// <summary>
        /// Stores the numeric value of ContractTypeEnum.None in ContractTypeId.
        /// </summary>
        public void SetContractTypeNone()
        {
            ContractTypeEnum = ContractTypeEnum.None;
        }

        public ApprovalPatternRange() { }

        /// <summary>
        /// Id stays 0, so the database assigns a new identity when the copy is inserted. PatternId
        /// is copied as is, so a copy meant for another pattern needs its PatternId set afterwards.
        /// </summary>
        public ApprovalPatternRange(ApprovalPatternRange approvalPatternRange)
        {
            PatternId = approvalPatternRange.PatternId;
            AnyValue = approvalPatternRange.AnyValue;
            InitialValue = approvalPatternRange.InitialValue;
            EndValue = approvalPatternRange.EndValue;
            ApprovalRangeTypeId = approvalPatternRange.ApprovalRangeTypeId;
            ApprovalByQuery = approvalPatternRange.ApprovalByQuery;
            Description = approvalPatternRange.Description;
            Query = approvalPatternRange.Query;
            WtmCode = approvalPatternRange.WtmCode;
            ContractTypeId = approvalPatternRange.ContractTypeId;
        }
    }
}
