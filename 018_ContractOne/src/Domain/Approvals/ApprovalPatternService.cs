/*
 * Thin facade over four repositories: each Add method forwards one pattern, range, level or
 * approver entity to its own repository. Nothing here validates the entities or links their keys.
 * A caller that adds a whole pattern therefore sets each child's PatternId, RangeId or SequenceId
 * itself, which requires the parent's Id to be known before the child is added.
 */
using LinqToDB;
using System.Linq.Expressions;

namespace ContractOne.Domain.Approvals
{
    public class ApprovalPatternService : IApprovalPatternService
    {
        private readonly IApprovalPatternSeqUserRepositoy _approvalPatternSeqUserRepositoy;
        private readonly IApprovalPatternRangeRepository _approvalPatternRangeRepository;
        private readonly IApprovalPatternSeqRepository _approvalPatternSeqRepository;
        private readonly IApprovalPatternRepository _approvalPatternRepository;

        public ApprovalPatternService(IApprovalPatternSeqUserRepositoy approvalPatternSeqUserRepositoy,
            IApprovalPatternRangeRepository approvalPatternRangeRepository,
            IApprovalPatternSeqRepository approvalPatternSeqRepository,
            IApprovalPatternRepository approvalPatternRepository)
        {
            _approvalPatternSeqUserRepositoy = approvalPatternSeqUserRepositoy;
            _approvalPatternRangeRepository = approvalPatternRangeRepository;
            _approvalPatternSeqRepository = approvalPatternSeqRepository;
            _approvalPatternRepository = approvalPatternRepository;
        }
        public void AddApprovalPattern(ApprovalPattern appPatternSource) => _approvalPatternRepository.Add(appPatternSource);
        public void AddApprovalPatternRange(ApprovalPatternRange approvalPatternRange) => _approvalPatternRangeRepository.Add(approvalPatternRange);
        public void AddApprovalPatternSeq(ApprovalPatternSeq approvalPatternSeq) => _approvalPatternSeqRepository.Add(approvalPatternSeq);
        public void AddApprovalPatternSeqUser(ApprovalPatternSeqUser approvalPatternSeqUser) => _approvalPatternSeqUserRepositoy.Add(approvalPatternSeqUser);
    }
}
