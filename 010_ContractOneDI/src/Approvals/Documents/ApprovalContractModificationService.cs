/*
 * Drives the approval workflow for contract modification documents, which are approved or rejected
 * as a whole. Each public status change loads the modification, checks that it is pending approval
 * where required, changes its status, and then writes a history entry, so a failed check leaves no
 * entry. Approving or rejecting also cascades to the documents linked through the modification's
 * lines. Additive lines go through a separate ApprovalService for the additive place, and
 * disagreement lines are loaded and approved or disapproved directly. Line-level calls delegate to
 * the document-level ones, and the quantity and total queries are fixed at zero.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.ContractModifications;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Historics;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;


namespace ContractOne.DI.Approvals.Documents {
    public class ApprovalContractModificationService : IApprovalDocumentService {
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.ContractModification;
        public int GetCompanyId(int docId) {
            var sc = DBContractOne.CreateObject<ContractModification>();
            var query = new TableQuery(sc);
            // The alias makes the selected CompanyId value land in TableAdapterInt.IntColumn when
            // FillCollection maps the row.
            sc.Collumns[ContractModification.FieldsName.CompanyId].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;
            query.Fields.Add(sc.Collumns[ContractModification.FieldsName.CompanyId]);
            query.Where.Add(new QueryParam(sc.Collumns[ContractModification.FieldsName.Id], docId));
            // Only the first row is read. When no row matches Id = docId, the null-coalescing
            // throw raises an exception carrying the id, so a caller gets either a real company id
            // or an exception.
            return sc.FillCollection<AdapterHelper.TableAdapterInt>(query).FirstOrDefault()?.IntColumn ?? throw new System.Exception("Não foi encontrada alteração contratual com o código [{0}] ao tentar realizar aprovação.".Fmt(docId));
        }
        /// <summary>
        /// Returns zero for any line id; this service exposes no quantity for a modification.
        /// </summary>
        public decimal GetQuanity(int docLineId) {
            return 0;
        }
        /// <summary>
        /// Likewise zero for any document, so no value total is reported for a modification.
        /// </summary>
        public decimal GetTotalForAprove(int docBaseId) {
            return 0;
        }
        /// <summary>
        /// The line id and approved quantity are ignored; approving any line approves the whole
        /// modification through SetDocToApproved.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "") {
            SetDocToApproved(docId, userName, message, accountMeasurement);
        }
        /// <summary>
        /// The status change comes first, so if ApproveModification throws because the document is
        /// not pending approval, no history entry is written. A null comment falls back to a fixed
        /// approval message.
        /// </summary>
        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "") {
            this.ApproveModification(docBaseId, userName);
            this.AddHist(comments ?? "A alteração contratual foi atualizada para aprovada", docBaseId);
        }
        /// <summary>
        /// Line-level rejection rejects the whole modification; the line id is unused.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message) {
            SetDocToDisaproved(docId, userName, message);
        }
        /// <summary>
        /// Rejection comes before history, with a fixed message when comments is null; a failed
        /// status check skips the history entry.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments) {
            this.Disapprove(docBaseId, userName);
            this.AddHist(comments ?? "A alteração contratual foi atualizada para reprovada", docBaseId);
        }
        /// <summary>
        /// Only a document pending approval can go to correction, since RequestCorrection throws
        /// otherwise. The history text is fixed rather than taken from the comment argument.
        /// </summary>
        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment) {
            this.RequestCorrection(docId);
            this.AddHist("O documento foi atualizado para pendente de correção", docId);
        }
        /// <summary>
        /// RequestApproving returns early when the document is already pending approval, but the
        /// history entry below is still appended in that case, so repeated calls each add an entry.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName) {
            this.RequestApproving(docId);
            this.AddHist("A alteração contratual foi atualizada para pendente de aprovação", docId);
        }
        private void AddHist(string message, int docBaseId) {
            ContractModificationHist.Add(HistSourceEnum.Approval, message, docBaseId);
        }
        /// <summary>
        /// Fetches every modification line whose ContractModificationId equals docId. Each line's
        /// DocId is the id of the additive or disagreement it carries, as used by the cascade
        /// methods below.
        /// </summary>
        private List<ContractModificationLine> GetModificationLines(int docId) {
            return DBContractOne.GetAll<ContractModificationLine>(new KeyValuePair<string, object>(ContractModificationLine.FieldsName.ContractModificationId, docId));
        }
        /// <summary>
        /// Idempotent: a document already pending approval is not rewritten.
        /// </summary>
        private void RequestApproving(int docId) {
            var doc = DBContractOne.GetByKey<ContractModification>(docId, "alteração contratual".i18n());
            if (doc.IsStatusPendingApproval())
                return;
            doc.SetStatusPendingApproval();
            doc.Update();
        }
        private void RequestCorrection(int docId) {
            var doc = DBContractOne.GetByKey<ContractModification>(docId, "alteração contratual".i18n());
            if (!doc.IsStatusPendingApproval())
                throw new System.Exception("Alteração contratual não pode ser enviada para correção, somente modificações contratuais pendentes de aprovação podem ser enviadas para correção.");
            doc.SetStatusPendingCorrection();
            doc.Update();
        }
        /// <summary>
        /// The modification's own Update is issued last, after the linked documents have been
        /// processed. If any linked approval throws, the method stops before the modification is
        /// saved as approved.
        /// </summary>
        private void ApproveModification(int docId, string userName) {
            var doc = DBContractOne.GetByKey<ContractModification>(docId, "alteração contratual".i18n());
            if (!doc.IsStatusPendingApproval())
                throw new System.Exception("Alteração contratual não pode ser aprovada, somente modificações contratuais pendentes de aprovação podem ser aprovadas.");
            doc.SetStatusApproved();
            doc.SetApprovalByContractPlus();
            this.ApproveLinkedDocuments(docId, userName);
            doc.Update();
        }
        /// <summary>
        /// Dispatches on each line's kind. Additive lines are approved through the approval service
        /// for the additive place, disagreement lines are loaded by DocId and approved directly,
        /// and lines of any other kind are skipped. An empty line list approves nothing.
        /// </summary>
        private void ApproveLinkedDocuments(int docId, string userName) {
            var lines = this.GetModificationLines(docId);
            foreach (var line in lines) {
                if (line.IsPlaceAdditive())
                    new ApprovalService(ApprovalPlaceEnum.ContractAdditive).ApproveDirect(line.DocId, userName, "Aprovado via alteração contratual.");
                else if (line.IsPlaceDisagreement()) {
                    var disagreement = DBContractOne.GetByKey<DisagreementContract>(line.DocId, "distrato");
                    disagreement.Approve();
                }
            }
        }
        /// <summary>
        /// Mirrors ApproveModification: the same pending-approval precondition and the same order,
        /// with linked documents rejected before the modification is saved.
        /// </summary>
        private void Disapprove(int docId, string userName) {
            var doc = DBContractOne.GetByKey<ContractModification>(docId, "alteração contratual".i18n());
            if (!doc.IsStatusPendingApproval())
                throw new System.Exception("Alteração contratual não pode ser reprovada, somente modificações contratuais pendentes de aprovação podem ser reprovadas.");
            doc.SetStatusDisapproved();
            doc.SetApprovalByContractPlus();
            this.DisapproveLinkedDocuments(docId, userName);
            doc.Update();
        }
        /// <summary>
        /// Uses the same dispatch as ApproveLinkedDocuments, calling the rejection counterparts;
        /// the additive rejection carries its own fixed reason text.
        /// </summary>
        private void DisapproveLinkedDocuments(int docId, string userName) {
            var lines = this.GetModificationLines(docId);
            foreach (var line in lines) {
                if (line.IsPlaceAdditive())
                    new ApprovalService(ApprovalPlaceEnum.ContractAdditive).DisapproveDirect(line.DocId, userName, "Reprovado via alteração contratual.");
                else if (line.IsPlaceDisagreement()) {
                    var disagreement = DBContractOne.GetByKey<DisagreementContract>(line.DocId, "distrato");
                    disagreement.Disapprove();
                }
            }
        }

        // Approved as a whole document: the line-level members the flow calls only for supply
        // documents (quotations, requisitions) are not implemented, as in ApprovalMeasurementService.
        public void CorrectionDoc(int lines, string pUserName, string pComment) => throw new NotImplementedException();
        public IEnumerable<int> GetLineIds(int docId) => throw new NotImplementedException();
        public void ReopenDocumment(int pDocId) => throw new NotImplementedException();
        public void SetAllLinesToApprove(int docBaseId, string message) => throw new NotImplementedException();
        public void SetDocToPartialApproved(int docBaseId, string userName, string comments) => throw new NotImplementedException();
        public void SetLineToCancel(int docId, int docLineId) => throw new NotImplementedException();
        public void SetLineToPending(int docId, int lineId) => throw new NotImplementedException();
        public bool WasAllLinesApproved(int docBaseId) => throw new NotImplementedException();
        public bool WasAllLinesDisapproved(int docBaseId) => throw new NotImplementedException();
        public bool WasAllLinesFinished(int docBaseId) => throw new NotImplementedException();
        public bool WasAnyLineApproved(int docBaseId) => throw new NotImplementedException();
    }
}
