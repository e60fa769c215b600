/*
 * Decides whether a contract is free to have a document linked through an additive, and looks up
 * the business-partner record tied to an additive. The validation reads the contract once. It then
 * asks the down-payment repository and the measurement, disagreement, additive and contract
 * services about processes already under way on that contract. The first blocking condition throws
 * a plain Exception with a Portuguese message, so a caller learns only one reason per call.
 */
using ContractOne.Domain;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractDownPayments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Services.Contracts;
using ContractOne.Domain.Services.Measurements;
using ContractOne.Domain.Users;
using System;
using IContractDownPaymentRepository = ContractOne.Domain.Contracts.ContractDownPayments.IContractDownPaymentRepository;
using IContractService = ContractOne.Domain.Services.Contracts.IContractService;
using IMeasurementService = ContractOne.Domain.Services.Measurements.IMeasurementService;

namespace ContractOne.Business.Contracts
{
    public class AdditiveBusinessPartnerService : IAdditiveBusinessPartnerService
    {
        private readonly IAdditiveBusinessPartnerRepository _additiveBusinessPartnerRepository;
        private readonly IContractService _contractService;
        private readonly IContractDownPaymentRepository _contractDownPaymentRepository;        
        private readonly IMeasurementService _measurementService;        
        private readonly IDisagreementContractService _disagreementContractService;        
        private readonly IContractAdditiveService _contractAdditiveService;        
        public AdditiveBusinessPartnerService(IAdditiveBusinessPartnerRepository additiveBusinessPartnerRepository, IContractService contractService, IContractDownPaymentRepository contractDownPaymentRepository, IMeasurementService measurementService, IDisagreementContractService disagreementContractService, IContractAdditiveService contractAdditiveService)
        {
            _additiveBusinessPartnerRepository = additiveBusinessPartnerRepository;
            _contractService = contractService;
            _contractDownPaymentRepository = contractDownPaymentRepository;
            _measurementService = measurementService;
            _disagreementContractService = disagreementContractService;
            _contractAdditiveService = contractAdditiveService;
        }

        /// <summary>
        /// Pass-through: the result, including whatever the repository returns when the additive
        /// has no partner, comes straight from GetByContractAditive.
        /// </summary>
        public AdditiveBusinessPartner GetByContractAditive(int contractAdditiveId)
        {
            return _additiveBusinessPartnerRepository.GetByContractAditive(contractAdditiveId);
        }

        /// <summary>
        /// Returns normally only when every guard passes. The guards run in a fixed order: active
        /// status, down payments, measurements in approval or billing, measurements allowed for
        /// billing, disagreements, additives, then the consumer-contract document check. When
        /// several conditions hold at once, the earliest one's message wins.
        /// </summary>
        public void ValidateDocLinkedContract(int contractId, int additiveId)
        {
            var contract = _contractService.GetByKey(contractId);

            if (!contract.IsActived())
                throw new Exception("Contrato não está ativo.");

            if (_contractDownPaymentRepository.ExistAnyPendingOrApproved(contractId))
                throw new Exception("Contrato está em processo de adiantamento: Existe adiantamento pendente de aprovação ou aprovado.");
            
            if (_measurementService.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId))
                throw new Exception("Contrato está em processo de faturamento/provisionamento: Existe medição pendente de aprovação/correção, aprovada ou liberada para faturamento.");

            // A second measurement query with its own message; it is reached only when the broader
            // measurement check above returned false.
            if (_measurementService.HasMsrBillingAllowedWithAllowBillingByC1(contractId))
                throw new Exception("Contrato está em processo de faturamento/provisionamento: Existe medição liberada para faturamento.");

            if (_disagreementContractService.ExistDisagreementPendingOfAprovation(contractId))
                throw new Exception("Contrato está em processo de distrato.");

            // Throws when ValidAdditive returns true, so for this call a true result means an
            // additive is blocking; additiveId is passed along to that check.
            if (_contractAdditiveService.ValidAdditive(contractId, additiveId))
                throw new Exception("Contrato está em processo de aditivo: Existe aditivo pendente de aprovação/correção.");

            // Runs only for contracts where IsConstumerContract is true. Nothing is read back from
            // this call here, so any failure has to come from inside CheckPendingLinkedDocument
            // itself.
            if (contract.IsConstumerContract())
                _contractService.CheckPendingLinkedDocument(contract);
        }

    }
}
