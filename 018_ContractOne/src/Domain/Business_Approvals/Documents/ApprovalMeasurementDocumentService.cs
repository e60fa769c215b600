/*
 * Handles approval of attachments on measurement documents and the payment block of the document
 * they belong to. Incoming ids are attachment keys: the attachment leads to its measurement
 * document, which leads to the measurement that holds the company id. Approving marks the
 * attachment approved and then, once none of the document's attachments is still pending, may
 * update the document's payment block. Disapproval needs a pending attachment and, when the
 * settings require it, a reason. Quantity and total always report zero.
 */
using System;
using ContractOne.Domain.Approvals;
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Approvals.Documents;

namespace ContractOne.Domain.Business_Approvals.Documents
{
    public class ApprovalMeasurementDocumentService : IApprovalMeasurementDocumentService, IApprovalService
    {
        private readonly IMeasurementDocumentAttachRepository _measurementDocumentAttachRepository;
        private readonly ISettingRepository _settingRepository;
        private readonly IMeasurementDocumentRepository _measurementDocumentRepository;
        private readonly IMeasurementRepository _measurementRepository;

        public ApprovalMeasurementDocumentService(IMeasurementDocumentAttachRepository measurementDocumentAttachRepository, 
                                                  ISettingRepository settingRepository, 
                                                  IMeasurementDocumentRepository measurementDocumentRepository, 
                                                  IMeasurementRepository measurementRepository)
        {
            _measurementDocumentAttachRepository = measurementDocumentAttachRepository;
            _settingRepository = settingRepository;
            _measurementDocumentRepository = measurementDocumentRepository;
            _measurementRepository = measurementRepository;
        }
        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.MeasurementDocuments;

        /// <summary>
        /// Walks from attachment to document to measurement to find the company. Only the
        /// measurement is checked: it throws when the measurement is missing or its company id is
        /// null or 0.
        /// </summary>
        public int GetCompanyId(int docId)
        {
            var attach = _measurementDocumentAttachRepository.GetByKey(docId);
            var document = _measurementDocumentRepository.GetByKey(attach.MeasurementDocumentId);
            var rm = _measurementRepository.GetByKey(document.MeasurementId);

            if (rm == null)
                throw new Exception(MessageService.Message(MessageSystem.MeasurementNotFound, docId.ToString()));

            if (rm.CompanyId == null || rm.CompanyId == 0)
                throw new Exception(MessageService.Message(MessageSystem.CompanyIdOfMeasurementNotFound, docId.ToString()));

            return rm.CompanyId;
        }

        public decimal GetQuanity(int docLineId)
        {
            return 0;
        }

        public decimal GetTotalForAprove(int docBaseId)
        {
            return 0;
        }

        /// <summary>
        /// Document-level and line-level approval share ApproveMeasurementDocument, so both have
        /// the same effect on the attachment.
        /// </summary>
        public void SetDocToApproved(int docBaseId, string userName, string comments)
        {
            ApproveMeasurementDocument(docBaseId);
        }

        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
        {
            DisapproveMeasurementDocument(docBaseId, comments);
        }

        /// <summary>
        /// An attachment already pending returns early, so repeated calls issue no further Update.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
        {
            var attach = _measurementDocumentAttachRepository.GetByKey(docId);

            if(attach.ApprovalStatusEnum == MeasurementDocumentAttachApprovalStatusEnum.PendingDocument)
                return;

            attach.ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.PendingDocument;
            _measurementDocumentAttachRepository.Update(attach);
        }
        public void SetLineToApproved(ApprovalFlow approvalFlow)
        {
            ApproveMeasurementDocument(approvalFlow.DocId);
        }

        public void SetLineToDisaprove(int docId, string comments)
        {
            DisapproveMeasurementDocument(docId, comments);
        }

        /// <summary>
        /// No status check is made here, so an attachment in any state becomes approved. It is
        /// saved before the document's remaining attachments are checked for pending ones.
        /// </summary>
        private void ApproveMeasurementDocument(int DocId)
        {
            var attach = _measurementDocumentAttachRepository.GetByKey(DocId);
            attach.ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.ApprovedDocument;
            _measurementDocumentAttachRepository.Update(attach);

            SetDisablePaymentBlockFromMeasurementDocument(attach.MeasurementDocumentId);
        }

        /// <summary>
        /// Nothing happens while any of the document's attachments is still pending, or when the
        /// document is missing or IsPaymentBlock reports false. Otherwise SetPaymentBlock is
        /// applied and the document saved. For example, with two attachments where one is still
        /// pending, approving the other leaves the document untouched.
        /// </summary>
        private void SetDisablePaymentBlockFromMeasurementDocument(int documentId)
        {
            if (_measurementDocumentAttachRepository.ExistAttachPending(documentId))
                return;

            var document = _measurementDocumentRepository.GetByKey(documentId);

            if (document == null || !document.IsPaymentBlock())
                return;
            
            document.SetPaymentBlock();
            _measurementDocumentRepository.Update(document);
        }

        private void DisapproveMeasurementDocument(int docId, string comments)
        {
            var setting = _settingRepository.GetSetting();
            var attach = _measurementDocumentAttachRepository.GetByKey(docId);

            // The reason check runs before the status check, so a missing reason is reported even
            // for an attachment that is not pending.
            if (setting.ContractForceDisapprovalReason.IsNullToBool() && string.IsNullOrEmpty(comments))
                throw new Exception(MessageService.Message(MessageSystem.RequiredReproveReason));

            if (attach.ApprovalStatusEnum != MeasurementDocumentAttachApprovalStatusEnum.PendingDocument)
                throw new Exception(MessageService.Message(MessageSystem.CantReproveMeasurementDocumentNotPending));

            // Rejection changes only the attachment. The document's payment block is left as it
            // was, and the comments are not stored.
            attach.ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument;
            _measurementDocumentAttachRepository.Update(attach);
        }
    }
}
