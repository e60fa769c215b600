/*
 * Holds an approval query text with its decision kind, an optional pattern id and the approval
 * levels tied to it.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalQuery
    {
        public int Id { get; set; }
        public string Query { get; set; }
        public ApprovalRangeDecisionEnum ApprovalCriteriaDecisionEnum { get; set; }
        public int? PatternId { get; set; }
        public virtual List<ApprovalLevel> ApprovalLevels { get; set; }
    }
}
