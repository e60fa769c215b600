/*
 * Coordinates disagreement contracts (records marked "distrato" in the messages). It loads, adds
 * and updates them through the repository, and adds validation and approval-flow handling on top.
 * The public add and update paths run the same checks in the same order before anything is saved:
 * the classification restriction for the user, the default reason, and then linked measurements.
 * The update path also resends the record to approval when a correction is pending. If anything
 * fails, it puts the in-memory status back to its value before the update. The two sum methods add
 * up a selected set of lines.
 */
using ContractOne.Common;
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Approvals.Repositories;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.DI.Settings.Services;
using ContractOne.DI.Settings.Validations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Principal;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Disagreement
{
    public class DisagreementContractService : IDisagreementContractService
    {
        private const int ZERO = 0;

        private IDisagreementContractRepository _disagreementContractRepository;
        private IClassificationService _classificationService;
        private ISettingService _settingService;
        private IApprovalFlowRepository _approvalFlowRepository;
        public DisagreementContractService(IDisagreementContractRepository disagreementContractRepository, IClassificationService classificationService, ISettingService settingService, IApprovalFlowRepository approvalFlowRepository) 
        {
            _disagreementContractRepository = disagreementContractRepository;
            _classificationService = classificationService;
            _settingService = settingService;
            _approvalFlowRepository = approvalFlowRepository;
        }

        /// <summary>
        /// Unlike GetByKey, this throws an exception naming the id when the repository returns
        /// null.
        /// </summary>
        public DisagreementContract Get(int id)
        {
            DisagreementContract disagreementContract = _disagreementContractRepository.Get(id);

            if (disagreementContract == null)
            {
                throw new Exception("Não encontrado distrato com o código [{0}]".Fmt(id));
            }

            return disagreementContract;
        }

        public DisagreementContract GetByKey(int id)
        {
            return _disagreementContractRepository.GetByKey(id);
        }

        /// <summary>
        /// Saves first and then starts the approval flow, unless the disagreement was created by a
        /// contract modification; those records skip approval here.
        /// </summary>
        public void Add(DisagreementContract disagreement)
        {
            _disagreementContractRepository.Add(disagreement);

            if (!disagreement.CreatedByContractModification)
                SendToApprovalFlowProcess(disagreement);
        }

        private bool ExistModel()
        {
            return _approvalFlowRepository.ExistModelDisagreement();
        }

        public void SendToApprovalFlowProcess(DisagreementContract disagreement)
        {
            _disagreementContractRepository.SendToApprovalFlowProcess(disagreement);
        }

        /// <summary>
        /// Each validation throws on failure, so nothing is saved unless all three pass.
        /// </summary>
        public void AddDisagreementContract(DisagreementContract disagreement)
        {
            ValidClassificationUser(disagreement.ContractId);
            ValidDefaultReason(disagreement);
            ValidateMeasurementLinkeds(disagreement);
            Add(disagreement);
        }

        public void Update(DisagreementContract disagreement)
        {
            _disagreementContractRepository.Update(disagreement);
        }

        public void ReSendToApproval(DisagreementContract disagreement)
        {
            ApprovalService approvalService = ApprovalServiceFactory.CreateApprovalForDisagreementContract();
            approvalService.ReSendToApproval(disagreement.Id, ZERO, disagreement.UserName);
        }

        /// <summary>
        /// Runs in this order: validations; a resend to approval when the record is pending
        /// correction and an approval model exists for its id; line state changes; balance
        /// deduction for pending correction; saving; and user validation. The status is captured
        /// first so that, if any step throws, the catch block can set it back before rethrowing.
        /// The catch block restores only the in-memory status.
        /// </summary>
        public void UpdateDisagreementContract(DisagreementContract disagreement) 
        {
            ContractStatusEnum statusBeforeProcess = disagreement.StatusEnum;

            try
            {
                ValidClassificationUser(disagreement.ContractId);
                ValidDefaultReason(disagreement);
                ValidateMeasurementLinkeds(disagreement);

                if (disagreement.IsPendingCorrection() && _approvalFlowRepository.ExistModelDisagreement(disagreement.Id))
                {
                    ReSendToApproval(disagreement);
                }
                
                disagreement.ModifyStateOfDisagreementLines();
                disagreement.DeductedBalanceIfPendingCorrection();
                Update(disagreement);
                UserValidationService.ExecuteValidation(ValidationPlaceEnum.Disagreement, disagreement.Id, UserValidation.TransactionType.Update);
            }
            catch (Exception e)
            {
                disagreement.SetStatus(statusBeforeProcess);
                throw e;
            }
        }

        /// <summary>
        /// Checks only when the setting restricts disagreements by classification. It then
        /// validates the current connection user against the contract's classification, passing
        /// "distrato" as the label.
        /// </summary>
        public void ValidClassificationUser(int contractId)
        {
            ClassificationUserRestrictAccess classificationUserRestrictAccess = _classificationService.GetClassificationUserRestrictAccess();

            if (classificationUserRestrictAccess.RestrictDisagreementByClassification)
            {
                int classificationId = _classificationService.GetClassificationIdByContractId(contractId);
                _classificationService.ValidateClassificationUser(classificationId, Connection.Instance.ConnectionParameter.UserName, "distrato");
            }
        }

        /// <summary>
        /// Only a disagreement pending correction may be resubmitted; it then goes through the full
        /// update path, including the approval resend.
        /// </summary>
        public void Corrected(DisagreementContract disagreement)
        {
            if (!disagreement.IsPendingCorrection())
                throw new Exception(i18n("Distrato não pode ser enviado para aprovação, pois não está pendente de correção"));

            UpdateDisagreementContract(disagreement);
        }

        /// <summary>
        /// Contract-modification records are exempt. Otherwise a reason of 0 counts as missing and
        /// is rejected only when the setting requires a default reason for cancellation.
        /// </summary>
        public void ValidDefaultReason(DisagreementContract disagreement)
        {
            if(disagreement.CreatedByContractModification) return;
            
            if (disagreement.DefaultReasonToCreate == 0 && _settingService.InformDefaultReasonForCancellation())
                throw new Exception(i18n("Motivo padrão não informado."));
        }

        /// <summary>
        /// Collects the distinct contract line ids and fetches two sets of measurement lines for
        /// them, the second from the billing-allowed query. If either set has any rows, it throws
        /// one exception that lists them. Grouping by item code, item name and measurement id gives
        /// one message line per item per measurement. For example, item A in measurement 7 found by
        /// both queries is listed once.
        /// </summary>
        public void ValidateMeasurementLinkeds(DisagreementContract disagreementContract)
        {
            IEnumerable<int> contractLineIds = disagreementContract.Lines.Select(c => c.ContractLineId).Distinct();

            MeasurementQuerys measurementQuerys = new MeasurementQuerys();

            List<ContractOne.DI.Measurements.MeasurementLine> allMeasurements = new List<ContractOne.DI.Measurements.MeasurementLine>();
            var measurementLines = measurementQuerys.GetMeasurementLinesByContractLineIds(contractLineIds, disagreementContract.ContractId);
            var measurementLinesBillingAllowed = measurementQuerys.GetMeasurementLinesBillingAllowedByContractLineIds(contractLineIds, disagreementContract.ContractId);

            allMeasurements.AddRange(measurementLines);
            allMeasurements.AddRange(measurementLinesBillingAllowed);

            if (allMeasurements.Count == 0) return;

            var result = allMeasurements.GroupBy(c => new { c.ItemCode, c.ItemName, c.MeasurementId })
                                        .Select(c => i18n("Item [{0}] - [{1}], código da medição [{2}]", c.Key.ItemCode, c.Key.ItemName, c.Key.MeasurementId));

            string measurementDetails = string.Join(Environment.NewLine, result);

            throw new Exceptions.DisagreementHasLinkedMeasurementsException(measurementDetails);
        }

        /// <summary>
        /// Adds up PriceUnit over the given lines; an empty sequence gives 0.
        /// </summary>
        public decimal GetSelectRowsTotal(IEnumerable<DisagreementContractLine> listDocumentToCalcTotal)
        {
            return listDocumentToCalcTotal.Sum(c => c.PriceUnit);
        }

        /// <summary>
        /// Adds up LineTotal over the given lines; an empty sequence gives 0.
        /// </summary>
        public decimal GetSelctRowsTotalLine(IEnumerable<DisagreementContractLine> listDocumentToCalcTotal)
        {
            return listDocumentToCalcTotal.Sum(c => c.LineTotal);
        }
    }
}
