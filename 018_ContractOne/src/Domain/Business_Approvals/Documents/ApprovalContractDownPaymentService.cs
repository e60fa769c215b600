/*
 * Connects contract down payments to the approval workflow as the handler for the DownPayment
 * place. It finds a down payment's company, falling back to the owning contract. It maps every
 * line or document decision onto a single status change of the whole down payment. All status
 * setters go through SetStatus, which loads the down payment, sets the status and the approving
 * application, and saves it. The user names and comments passed to these setters are not used.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Services.Approvals.Documents;
using ContractOne.Domain.Enums;
using System;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;

namespace ContractOne.Domain.Business_Approvals.Documents
{
    public class ApprovalContractDownPaymentService : IApprovalContractDownPaymentService, IApprovalService
    {
        private readonly ISettingRepository _settingRepository;
        private readonly IContractDownPaymentRepository _contractDownPaymentRepository;
        private readonly IContractRepository _contractRepository;

        public ApprovalContractDownPaymentService(
            ISettingRepository settingRepository,
            IContractDownPaymentRepository contractDownPaymentRepository,
            IContractRepository contractRepository)
        {
            _settingRepository = settingRepository;
            _contractDownPaymentRepository = contractDownPaymentRepository;
            _contractRepository = contractRepository;
        }

        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.DownPayment;

        public int GetCompanyId(int docId)
        {
            var contractDownPayment = _contractDownPaymentRepository.GetByKey(docId);

            if (contractDownPayment == null)
                throw new Exception(MessageService.Message(MessageSystem.AdvanceNotFound, docId.ToString()));

            // When the down payment has no company (zero or null), the contract's company is used.
            // That value is only set on the loaded object, since this method calls no Update. A
            // missing down payment and a contract without a company both throw, with the document
            // id in the message.
            if (contractDownPayment.CompanyId.IsZeroOrNull())
            {
                var contract = _contractRepository.GetByKey(contractDownPayment.ContractId);
                if (contract.CompanyId.IsZeroOrNull())
                    throw new Exception(MessageService.Message(MessageSystem.CompanyIdOfMeasurementNotFound, docId.ToString()));
                contractDownPayment.CompanyId = contract.CompanyId;
            }
            return contractDownPayment.CompanyId;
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
        /// A down payment has no lines: a line decision is the decision on the whole document.
        /// </summary>
        public void SetLineToApproved(int docId, int odcLineId, decimal quantityApproved, string userName, string comments)
            => SetDocToApproved(docId, userName, comments);

        /// <summary>
        /// As with approval, a line rejection rejects the whole down payment, and the line id is
        /// ignored.
        /// </summary>
        public void SetLineToDisaprove(int docId, int doLineId, string userName, string message)
            => SetDocToDisaproved(docId, userName, message);

        public void SetDocToApproved(int docBaseId, string userName, string comments)
            => SetStatus(docBaseId, ContractStatusEnum.Approved);

        public void SetDocToDisaproved(int docBaseId, string userName, string comments)
            => SetStatus(docBaseId, ContractStatusEnum.Disapproved);

        /// <summary>
        /// Submitting for approval moves the down payment to PendingApproval.
        /// </summary>
        public void SetDocToInApproving(int docId, string userName)
            => SetStatus(docId, ContractStatusEnum.PendingApproval);

        /// <summary>
        /// Each call reloads the down payment by key, so a missing id throws AdvanceNotFound. Every
        /// status change also stamps ContractWeb as the approving source before the repository
        /// Update.
        /// </summary>
        private void SetStatus(int docId, ContractStatusEnum status)
        {
            var contractDownPayment = _contractDownPaymentRepository.GetByKey(docId);

            if (contractDownPayment == null)
                throw new Exception(MessageService.Message(MessageSystem.AdvanceNotFound, docId.ToString()));

            contractDownPayment.StatusEnum = status;
            contractDownPayment.ApprovalByEnum = SourceApplicationEnum.ContractWeb;
            _contractDownPaymentRepository.Update(contractDownPayment);
        }
    }
}
