/*
 * Moves a disagreement contract between approval statuses and records approval history. The record
 * is loaded by id and its StatusId set to approved, disapproved, pending correction or pending
 * approval. Approvals, disapprovals and corrections also stamp the ContractWeb source. The record
 * is then written back through the repository. Approvals add a history entry tagged with the
 * Approval source, while the other transitions write no history.
 */
using System;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Disagreement;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.DI.Contracts;
using DisagreementContract = ContractOne.Domain.Contracts.DisagreementContract;
using IDisagreementContractRepository = ContractOne.Domain.Contracts.IDisagreementContractRepository;

namespace ContractOne.Domain.Business_Approvals.Documents
{
    public class ApprovalDisagreementContractService : IApprovalDisagreementContractService
    {
        private readonly IDisagreementContractRepository _disagreementContractRepository;
        private readonly IDisagreementContractHistService _disagreementContractHistService;
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.DisagreementContract;

        public ApprovalDisagreementContractService(IDisagreementContractRepository disagreementContractRepository, IDisagreementContractHistService disagreementContractHistService)
        {
            _disagreementContractRepository = disagreementContractRepository;
            _disagreementContractHistService = disagreementContractHistService;
        }     

        /// <summary>
        /// Returns the document total as the quantity to approve. A missing record throws with the
        /// not-found message carrying the id.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            var disagreementContract = _disagreementContractRepository.GetByKey(docLineId);

            if (disagreementContract == null)
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, docLineId.ToString()));

            return disagreementContract.DocTotal;
        }

        /// <summary>
        /// The status update runs first and the history second, so an exception during the update
        /// leaves no history entry. comments may be null and is stored as given.
        /// </summary>
        public void SetLineToApproved(int docId, string userName, string comments)
        {
            ApproveDisagreement(docId, userName, comments);
            AddHist(userName, comments, docId);
        }

        public void SetLineToApproved(Approvals.ApprovalFlow approvalFlow, int odcLineId, decimal quantityApproved, string userName, string comments)
        {
            ApproveDisagreement(approvalFlow.DocId, userName, comments);
            // When the flow passes no comments, the history falls back to the system's
            // approved-measurement message. The record is found by approvalFlow.DocId.
            AddHist(userName, comments ?? MessageService.Message(MessageSystem.ApprovedMeasurement), approvalFlow.DocId);
        }

        private void ApproveDisagreement(int docId, string userName, string comments)
        {
            var disargemente = GetdisagreementContract(docId);
            // Sets Approved, records the approving user and marks ContractWeb as the approval
            // source, all before the single Update call.
            disargemente.StatusId = (int)ContractStatusEnum.Approved;
            disargemente.UserName = userName;
            disargemente.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _disagreementContractRepository.Update(disargemente);
        }

        /// <summary>
        /// lineId defaults to 0, and both callers in this class leave it at that, so history
        /// entries are tied to the whole disagreement rather than to a line.
        /// </summary>
        private void AddHist(string userName,string message, int docBaseId, int lineId = 0)
        {
            var hist = new DisagreementContractHist();
            hist.Hist = message;
            hist.SourceEnum = HistSourceEnum.Approval;
            hist.DisagreementId = docBaseId;
            hist.LineId = lineId;
            _disagreementContractHistService.Add(hist, userName);
        }

        public DisagreementContract GetdisagreementContract(int docId)
        {
            return _disagreementContractRepository.GetListById(docId);
        }

        /// <summary>
        /// Sends the record back for correction. Unlike approval, it records neither the user nor a
        /// history entry.
        /// </summary>
        public void SetLineToCorrection(int docId, int doLineId, string userName, string message)
        {
            var approval = _disagreementContractRepository.GetByKey(docId);
            approval.StatusId = (int)ContractStatusEnum.PendingCorrection;
            approval.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _disagreementContractRepository.Update(approval);
        }

        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
        {
            var disargemente = GetdisagreementContract(docId);
            disargemente.StatusId = (int)ContractStatusEnum.Disapproved;
            disargemente.UserName = userName;
            disargemente.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _disagreementContractRepository.Update(disargemente);            
        }

        public int GetCompanyId(int docId) => GetByKey(docId).CompanyId;

        public decimal GetTotalForAprove(int docBaseId) => GetByKey(docBaseId).DocTotal;

        /// <summary>
        /// Marks the record as pending approval without stamping an approval source or user. It
        /// throws through GetByKey when the id is unknown.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            var disargemente = GetByKey(docId);
            disargemente.StatusId = (int)ContractStatusEnum.PendingApproval;
            _disagreementContractRepository.Update(disargemente);
        }

        /// <summary>
        /// Document-level disapproval reuses the line-level path, passing 0 as the line id.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
            => SetLineToDisaprove(docBaseId, 0, userName, comments);

        /// <summary>
        /// Works on an entity the caller has already loaded, so no lookup or existence check
        /// happens here. UserName keeps whatever value it had.
        /// </summary>
        public void Disapprove(DisagreementContract disagreementContract)
        {
            disagreementContract.StatusId = (int)ContractStatusEnum.Disapproved;
            disagreementContract.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _disagreementContractRepository.Update(disagreementContract);
        }

        public void SetDocToApprovedMeasurement(int docBaseId, string userName, string comments)
            => SetLineToApproved(docBaseId, userName, comments);

        /// <summary>
        /// Null-coalescing throw: for example, an unknown id 42 raises the not-found message
        /// formatted with "42".
        /// </summary>
        private DisagreementContract GetByKey(int docId)
            => _disagreementContractRepository.GetByKey(docId)
               ?? throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, docId.ToString()));
    }
}
