/*
 * Runs the approval workflow for disagreement contracts, which are approved or rejected as a
 * whole. Approval, rejection and correction all require the document to be pending approval and
 * throw otherwise, while sending to approval is skipped when the document already is pending.
 * Approval also passes the related contract to UpdateStatusContractByTypeOfContract, and
 * correction reloads and saves the related contract. Each of these changes writes a history entry.
 * Line-level members delegate to the document-level ones, and the quantity and total queries are
 * fixed at zero.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Historics;
using ContractOne.DI.Settings.Validations;
using Obberel.DI;
using Obberel.Framework;
using System.Linq;


namespace ContractOne.DI.Approvals.Documents {
    public class ApprovalDisagreementContract : IApprovalDocumentService {
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.DisagreementContract;
        /// <summary>
        /// The parameter is the disagreement's Id and is matched against the Id column. The
        /// CompanyId column is aliased to IntColumn so FillCollection can map it, and no match
        /// throws.
        /// </summary>
        public int GetCompanyId(int companyId) {
            var sc = DBContractOne.CreateObject<DisagreementContract>();
            var query = new TableQuery(sc);
            sc.Collumns[DisagreementContract.FieldsName.CompanyId].Alias = AdapterHelper.TableAdapterInt.FieldsName.IntColumn;
            query.Fields.Add(sc.Collumns[DisagreementContract.FieldsName.CompanyId]);
            query.Where.Add(new QueryParam(sc.Collumns[DisagreementContract.FieldsName.Id], companyId));
            return sc.FillCollection<AdapterHelper.TableAdapterInt>(query).FirstOrDefault()?.IntColumn ?? throw new System.Exception("Não foi encontrada distrato com o código [{0}] ao tentar realizar aprovação.".Fmt(companyId));
        }
        /// <summary>
        /// Zero for any line; no quantity is exposed for a disagreement.
        /// </summary>
        public decimal GetQuanity(int docLineId) {
            return 0;
        }
        /// <summary>
        /// Zero for any document.
        /// </summary>
        public decimal GetTotalForAprove(int docBaseId) {
            return 0;
        }
        /// <summary>
        /// History is written only after ApproveDisagreement succeeds; a null comment uses a fixed
        /// message.
        /// </summary>
        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "") {
            this.ApproveDisagreement(docBaseId, userName);
            this.AddHist(comments ?? "O Distrato foi atualizada para aprovada", docBaseId);
        }
        /// <summary>
        /// The related contract is loaded by ContractId before the status check and handed to
        /// UpdateStatusContractByTypeOfContract once the disagreement is approved. Only the
        /// disagreement's own Update is issued here.
        /// </summary>
        private void ApproveDisagreement(int docId, string userName) {
            var doc = DBContractOne.GetByKey<DisagreementContract>(docId, "Distrato");
            var contract = DBContractOne.GetByKey<Contract>(doc.ContractId);
            if (!doc.IsStatusPendingApproval())
                throw new System.Exception("Distrato não pode ser aprovada, somente distrato pendentes de aprovação podem ser aprovadas.");
            doc.SetStatusApproved();
            doc.SetApprovalByContractPlus();
            doc.UpdateStatusContractByTypeOfContract(contract);
            doc.Update();
        }
        /// <summary>
        /// Only a disagreement pending approval can be rejected here. The modification cascade in
        /// ApprovalContractModificationService calls Disapprove directly, without this check, the
        /// stamp or the history entry.
        /// </summary>
        public void SetDocToDisaproved(int docBaseId, string userName, string comments) {
            var doc = DBContractOne.GetByKey<DisagreementContract>(docBaseId, "Distrato");
            if (doc.StatusEnum != ContractStatusEnum.PendingApproval)
                throw new System.Exception("Distrato não pode ser reprovado, somente distrato pendentes de aprovação podem ser reprovados.");
            doc.Disapprove();
            doc.SetApprovalByContractPlus();
            doc.Update();
            this.AddHist(comments ?? "O distrato foi atualizado para reprovado", docBaseId);
        }
        /// <summary>
        /// Returns early when the document is already pending approval, so validation and history
        /// do not run again. Otherwise it saves the new status, then runs user validations with the
        /// Update transaction type before writing history.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName) {
            var doc = DBContractOne.GetByKey<DisagreementContract>(docId, "Distrato");
            if (doc.StatusEnum == ContractStatusEnum.PendingApproval)
                return;
            doc.SetStatusPendingApproval();
            doc.Update();
            UserValidationService.ExecuteValidation(ValidationPlaceEnum.Measurement, doc.Id, UserValidation.TransactionType.Update);
            this.AddHist("O distrato foi atualizada para pendente de aprovação", docId);
        }
        private void AddHist(string message, int docBaseId) {
            DisagreementContractHist.Add(HistSourceEnum.Approval, message, docBaseId);
        }
        /// <summary>
        /// The line id and quantity are ignored; the whole disagreement is approved.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "") {
            SetDocToApproved(docId, userName, message, accountMeasurement);
        }
        /// <summary>
        /// Rejects the whole disagreement; the line id is unused.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message) {
            SetDocToDisaproved(docId, userName, message);
        }
        /// <summary>
        /// Requires the document to be pending approval. SetValuesOfDisaprove runs first, then the
        /// related contract is loaded fresh by ContractId and saved. Only after that is the
        /// disagreement marked for correction, given its history entry and saved.
        /// </summary>
        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment) {
            var doc = DBContractOne.GetByKey<DisagreementContract>(docId, "Distrato");
            if (doc.StatusEnum != ContractStatusEnum.PendingApproval)
                throw new System.Exception("Contrato não pode ser enviado para correção, somente contratos pendentes de aprovação podem ser enviado para correção.");
            doc.SetValuesOfDisaprove(doc);
            DBContractOne.GetByKey<Contract>(doc.ContractId).Update();
            doc.CorrectionRequest();
            this.AddHist("O documento foi atualizado para pendente de correção", docId);
            doc.Update();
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
