/*
 * Carries out approval or disapproval of a contract modification and passes that decision on to
 * the documents listed on its modification lines. Both public entry points look the modification
 * up by id and refuse anything not pending approval. They then set the new status and the approval
 * source, and walk the lines: additive lines go to the additive approval service, and disagreement
 * lines go to the disagreement approval flow service. The modification is saved only after every
 * linked document has been processed.
 */
using System;
using System.Collections.Generic;
using ContractOne.Business.Approvals.ApprovalFlowServices;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractModification;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Approvals.Documents;

namespace ContractOne.Domain.Business_Approvals.Documents
{
    public class ApprovalContractModificationService : IApprovalContractModificationService
    {
        private readonly ISettingRepository _settingRepository;
        private IContractModificationRepository _contractModificationRepository;
        private IDisagreementContractRepository _disagreementContractRepository;
        private IApprovalFlowDisagreementContractService _approvalFlowDisagreementContractService;
        private IContractModificationLineRepository _contractModificationLineRepository;
        private IApprovalAdditiveService _approvalAdditiveService;

        public ApprovalContractModificationService(ISettingRepository settingRepository, IContractModificationRepository contractModificationRepository, IDisagreementContractRepository disagreementContractRepository, IApprovalFlowDisagreementContractService approvalFlowDisagreementContractService, IContractModificationLineRepository contractModificationLineRepository, IApprovalAdditiveService approvalAdditiveService)
        {
            _settingRepository = settingRepository;
            _contractModificationRepository = contractModificationRepository;
            _disagreementContractRepository = disagreementContractRepository;
            _approvalFlowDisagreementContractService = approvalFlowDisagreementContractService;
            _contractModificationLineRepository = contractModificationLineRepository;
            _approvalAdditiveService = approvalAdditiveService;
        }

        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.ContractModification;

        /// <summary>
        /// Public entry for approving. docId is the contract modification's key, and userName is
        /// handed on to each linked document's approval.
        /// </summary>
        public void SetLineToApproved(int docId, string userName)
        {
            ApproveContractModification(docId, userName);
        }

        public void SetLineToDisaprove(int docId, string userName)
        {
            DisapproveContractModification(docId, userName);
        }

        private void ApproveContractModification(int docId, string userName)
        {
            var contractModification = _contractModificationRepository.GetByKey(docId);

            // Only a modification in pending-approval status may go on. Any other status,
            // including one already approved, throws before anything is changed.
            if (!contractModification.IsStatusPendingApproval())
            {
                throw new Exception("Modificação contratual não pode ser aprovada, somente modificações contratuais pendentes de aprovação podem ser aprovadas.");
            }

            contractModification.SetStatusApproved();
            contractModification.SetApprovalByContractPlus();
            // Linked documents are processed before Update is called. If any of them throws, this
            // method never saves the modification's new status.
            ApproveLinkedDocuments(docId, userName);
            _contractModificationRepository.Update(contractModification);
        }

        private void ApproveLinkedDocuments(int docId, string userName)
        {
            // Lines are fetched by the modification's id through
            // GetAllContractModificationByContractId. An empty list means no linked document is
            // touched and only the modification itself is updated.
            var modificationLines = GetModificationLines(docId);

            foreach (var line in modificationLines)
            {                
                // Each line carries a place and a DocId. A line whose place is neither additive
                // nor disagreement is skipped silently.
                if (line.IsPlaceAdditive())
                {
                    // Additives go through the direct approval method with a fixed comment and an
                    // empty final argument. Any failure there propagates and stops the loop.
                    _approvalAdditiveService.ApproveContractAdditiveDirect(line.DocId, userName, "Aprovado via modificação contratual.", "");
                }

                else if (line.IsPlaceDisagreement())
                {
                    _approvalFlowDisagreementContractService.DirectApproval(line.DocId, userName, "Distrato aprovado via modificação contratual.");
                }
            }            
        }

        private void DisapproveLinkedDocuments(int docId, string userName)
        {
            var modificationLines = GetModificationLines(docId);

            foreach (var line in modificationLines)
            {
                if (line.IsPlaceAdditive())
                {
                    _approvalAdditiveService.DisApproveContractAdditiveDirect(line.DocId, userName, "Reprovado via modificação contratual.", "");
                }

                else if (line.IsPlaceDisagreement())
                {
                    _approvalFlowDisagreementContractService.DirectDisapproval(line.DocId, userName, "Distrato reprovado via modificação contratual.");
                }
            }
        }

        private List<ContractModificationLine> GetModificationLines(int docId)
        {
            return _contractModificationLineRepository.GetAllContractModificationByContractId(docId);
        }

        private void DisapproveContractModification(int docId, string userName)
        {
            var contractModification = _contractModificationRepository.GetByKey(docId);

            // Same guard as approval: only a pending modification can be disapproved. Otherwise an
            // exception is thrown and nothing changes.
            if (!contractModification.IsStatusPendingApproval())
            {
                throw new Exception("Modificação contratual não pode ser aprovada, somente modificações contratuais pendentes de aprovação podem ser aprovadas.");
            }

            contractModification.SetStatusDisapproved();
            contractModification.SetApprovalByContractPlus();
            // Follows the approval ordering: linked additives and disagreements are disapproved
            // first, and the modification is saved only if every one of them completes without
            // throwing.
            DisapproveLinkedDocuments(docId, userName);
            _contractModificationRepository.Update(contractModification);
        }
    }
}
