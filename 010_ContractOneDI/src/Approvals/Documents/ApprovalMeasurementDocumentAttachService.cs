/*
 * Handles approval of one attachment of a measurement document through the shared approval-service
 * interface, where docId and docBaseId are the attachment's key. Approval and disapproval both
 * require the attachment to be pending, and a failed check throws before anything is written.
 * Approval runs inside a ConnTrans transaction. It marks the attachment approved and saves it,
 * then checks the sibling attachments of the same measurement document. When none of them is still
 * pending, it clears that document's payment block. The company id is found by walking from the
 * attachment to its measurement document and then to the measurement.
 */
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Approvals.Documents
{
    public class ApprovalMeasurementDocumentAttachService : IApprovalDocumentService
    {
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.MeasurementDocuments;

        public IEnumerable<int> GetLineIds(int docId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Resolves the company in three lookups: the attachment by docId, then its parent
        /// measurement document, then the measurement through MeasurementQuerys. A null or zero
        /// CompanyId throws, and the message names the measurement id, not the attachment id.
        /// </summary>
        public int GetCompanyId(int docId)
        {

            var attach = DBContractOne.GetByKey<MeasurementDocumentAttach>(docId);

            var document = DBContractOne.GetByKey<MeasurementDocument>(attach.MeasurementDocumentId);

            var measurement = new MeasurementQuerys().GetMeasurementById(document.MeasurementId);

            if (ContractOne.Common.Verifications.Verify.IsNullOrZero(measurement.CompanyId))
                throw new Exception($"Não foi encontrado id da empresa para a medição [{document.MeasurementId}]");

            return measurement.CompanyId;
        }

        /// <summary>
        /// Returns zero for every id; the argument is not read.
        /// </summary>
        public decimal GetQuanity(int docLineId)
        {
            return decimal.Zero;
        }

        /// <summary>
        /// Returns zero for every id; the argument is not read.
        /// </summary>
        public decimal GetTotalForAprove(int docBaseId)
        {
            return decimal.Zero;
        }

        public bool WasAllLinesFinished(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public bool WasAllLinesDisapproved(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public bool WasAllLinesApproved(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public bool WasAnyLineApproved(int docBaseId)
        {
            throw new NotImplementedException();
        }

        public void SetAllLinesToApprove(int docBaseId, string message)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The line id is not used. Line-level disapproval rejects the whole attachment, so the
        /// pending-status check and the fallback history text of SetDocToDisaproved apply.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
        {
            SetDocToDisaproved(docId, userName, message);
        }

        public void SetLineToPending(int docId, int lineId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The line id, approved quantity, user name and accountMeasurement are not read. The
        /// attachment identified by docId is approved as a whole, on the same path SetDocToApproved
        /// takes.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string message, string accountMeasurement = "")
        {
            using (var trans = new ConnTrans())
            {
                try
                {
                    ApproveMeasurementDocumentAttach(docId, message);
                    // The commit follows both the attachment update and the possible payment-block
                    // update, so both happen inside the same transaction scope.
                    trans.Commit();
                }
                catch (Exception ex)
                {

                    // Any failure from the approval or the payment-block step rolls back and
                    // rethrows, so the caller still receives the error.
                    trans.RollBack();
                    throw ex;
                }
            }
        }

        public void SetLineToRequestCorrection(int docId, int docLineId, string userName, string comment)
        {
            throw new NotImplementedException();
        }

        public void SetLineToCancel(int docId, int docLineId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An attachment that is already pending is left untouched. Otherwise SetPending marks it
        /// and Update saves it. userName is not read.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            var measurementDocumentAttach = DBContractOne.GetByKey<MeasurementDocumentAttach>(docId, "Anexo Doc.Medição");

            if (measurementDocumentAttach.ApprovalStatusEnum == MeasurementDocumentAttachApprovalStatusEnum.PendingDocument) return;

            measurementDocumentAttach.SetPending();
            measurementDocumentAttach.Update();

        }

        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            var measurementDocument = DBContractOne.GetByKey<MeasurementDocumentAttach>(docBaseId, "Anexo Doc.Medição");

            // Only a pending attachment can be disapproved; any other status throws before any
            // field changes.
            if (measurementDocument.ApprovalStatusEnum != MeasurementDocumentAttachApprovalStatusEnum.PendingDocument)
                throw new Exception("O documento da medição não pode ser reprovado, somente documentos de medições pendentes de aprovação podem ser reprovadas.");

            measurementDocument.Disapprove();
            // Only a null comments falls back to the fixed text. An empty string is stored as it
            // is, because ?? tests for null alone.
            measurementDocument.ApprovalHistory = comments ?? "O documento da medição foi atualizada para reprovado";
            measurementDocument.Update();
        }

        public void SetDocToPartialApproved(int docBaseId, string userName, string comments)
        {
            throw new NotImplementedException();
        }

        public void SetDocToApproved(int docBaseId, string userName, string comments, string accountMeasurement = "")
        {
            using (var trans = new ConnTrans())
            {
                try
                {
                    ApproveMeasurementDocumentAttach(docBaseId, comments);
                    trans.Commit();
                }
                catch (Exception ex)
                {
                    trans.RollBack();
                    throw ex;
                }
            }
        }

        public void CorrectionDoc(int lines, string pUserName, string pComment)
        {
            throw new NotImplementedException();
        }

        public void ReopenDocumment(int pDocId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Shared by both approve entry points. It loads the attachment, rejects any status other
        /// than pending, writes the approved status and the history text (a fixed text when message
        /// is null), and saves it. It then reconsiders the parent document's payment block.
        /// </summary>
        private void ApproveMeasurementDocumentAttach(int docId, string message)
        {
            var measurementDocumentAttach = DBContractOne.GetByKey<MeasurementDocumentAttach>(docId, "Medição");

            if (!MeasurementDocumentAttachApprovalStatusEnum.PendingDocument.Equals(measurementDocumentAttach.ApprovalStatusEnum))
                throw new Exception("O documento da medição não pode ser aprovado, somente documentos pendentes de aprovação podem ser aprovados.");

            message = message ?? "O documento da medição foi atualizado para aprovado";

            measurementDocumentAttach.ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.ApprovedDocument;
            measurementDocumentAttach.ApprovalHistory = message;
            // The save has to come before the payment-block check. ExistAttachPending queries the
            // stored rows, so this attachment would still count as pending if its new status were
            // not yet written.
            measurementDocumentAttach.Update();
            SetDisablePaymentBlockFromMeasurementDocument(measurementDocumentAttach.MeasurementDocumentId);
        }
        
        /// <summary>
        /// Queries the stored attachments whose MeasurementDocumentId equals the argument and whose
        /// status is pending. It returns true as soon as at least one row matches.
        /// </summary>
        private bool ExistAttachPending(int docAttachId)
        {
            var documentAttach = DBContractOne.CreateObject<MeasurementDocumentAttach>();
            var query = new TableQuery(documentAttach, false);
            query.Where.Add(new QueryParam(documentAttach.Collumns[MeasurementDocumentAttach.FieldsName.MeasurementDocumentId], docAttachId));
            query.Where.Add(new QueryParam(documentAttach.Collumns[MeasurementDocumentAttach.FieldsName.ApprovalStatus], (int)MeasurementDocumentAttachApprovalStatusEnum.PendingDocument));
            return documentAttach.FillCollection(query).Any();
        }

        /// <summary>
        /// Clears the block only when no attachment of the document is pending and the block is
        /// currently set. Example: for a document with three attachments, the block stays after the
        /// first and second approvals and is cleared on the third. An unset block returns without
        /// any write.
        /// </summary>
        private void SetDisablePaymentBlockFromMeasurementDocument(int documentId)
        {
            if (this.ExistAttachPending(documentId)) return;

            var measurementDocument = this.GetMeasurementDocument(documentId);
            if (!measurementDocument.PaymentBlock) return;

            measurementDocument.PaymentBlock = false;
            // StateRecord is set to Edit for the Update call and restored to View right after it.
            measurementDocument.StateRecord = eState.Edit;
            measurementDocument.Update();
            measurementDocument.StateRecord = eState.View;
        }

        /// <summary>
        /// Loads the document by Id through a TableQuery filter rather than GetByKey. An empty
        /// result throws, with the id placed into the message through i18n.
        /// </summary>
        private MeasurementDocument GetMeasurementDocument(int documentId)
        {
            var documentAttach = DBContractOne.CreateObject<MeasurementDocument>();
            var query = new TableQuery(documentAttach, false);
            query.Where.Add(new QueryParam(documentAttach.Collumns[MeasurementDocument.FieldsName.Id], documentId));
            MeasurementDocument document = documentAttach.FillCollection(query).FirstOrDefault();

            if (document == null)
                throw new Exception("Não foi encontrado documento de medição com o código [{0}]".i18n(documentId));

            return document;
        }
    }
}
