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
            IContractDownPaymentRepository contractDownPaymentRepository)
        {
            _settingRepository = settingRepository;
            _contractDownPaymentRepository = contractDownPaymentRepository;
        }

        public ApprovalPlaceEnum Place => ApprovalPlaceEnum.DownPayment;

        public int GetCompanyId(int docId)
        {
            var contractDownPayment = _contractDownPaymentRepository.GetByKey(docId);

            if (contractDownPayment == null)
                throw new Exception(MessageService.Message(MessageSystem.AdvanceNotFound, docId.ToString()));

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
    }
}
