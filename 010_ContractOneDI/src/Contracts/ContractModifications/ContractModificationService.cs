/*
 * Coordinates a contract modification with the four documents that can make it up: service,
 * readjust and date additives, and a disagreement. Add and Update share one path: check the user's
 * classification access, clear the in-memory lines, validate, let each Create step store a new
 * document and return its line (or null), attach the lines that are not null, store the
 * modification and then its lines, handle the approval flow, and reset record states to Initial.
 * Update also refreshes the lines of documents that were already stored and have since changed.
 * The down-payment, measurement and additive query helpers are built in the constructor rather
 * than supplied by the caller.
 */
using ContractOne.Common.Extentions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractModifications.Factories;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using ContractOne.DI.Contracts.Disagreement;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Contracts.Services;
using ContractOne.DI.Exceptions;
using ContractOne.DI.Helpers;
using ContractOne.DI.Helpers.Filters;
using ContractOne.DI.Settings.ClassificationsUsers;
using ContractOne.Domain.Measurements.Exceptions;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public class ContractModificationService : IContractModificationService
    {
        readonly IContractModificationRepository _contractModificationRepository;
        readonly IDataBaseHelperRepository _dataBaseHelperRepository;
        readonly IContractAdditiveService _contractAdditiveService;
        readonly IContractLineService _contractLineService;
        readonly IDisagreementContractService _disagreementContractService;
        readonly IContractModificationLineService _contractModificationLineService;
        readonly IContractModificationServiceAdditiveService _contractModificationServiceAdditiveService;
        readonly IContractModificationReadjustAdditiveService _contractModificationReadjustAdditiveService;
        readonly IContractModificationDateAdditiveService _contractModificationDateAdditiveService;
        readonly IContractModificationDisagreementService _contractModificationDisagreementService;
        readonly IClassificationService _classificationService;
        /// <summary>
        /// These three helpers are created in the constructor below, unlike the injected services
        /// above.
        /// </summary>
        ContractDownPaymentQueryService _contractDownPaymentQueryServ;
        MeasurementQuerys _measurementQuerys;
        ContractAdditiveQueryService _additiveQueryServ;

        public ContractModificationService(
            IContractModificationRepository contractModificationRepository,
            IDataBaseHelperRepository dataBaseHelperRepository,
            IContractAdditiveService contractAdditiveService,
            IContractLineService contractLineService,
            IDisagreementContractService disagreementContractService,
            IContractModificationLineService contractModificationLineService,
            IContractModificationServiceAdditiveService contractModificationServiceAdditiveService,
            IContractModificationReadjustAdditiveService contractModificationReadjustAdditiveService,
            IContractModificationDateAdditiveService contractModificationDateAdditiveService,
            IContractModificationDisagreementService contractModificationDisagreementService,
            IClassificationService classificationService
            )
        {
            _contractModificationRepository = contractModificationRepository;
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _contractAdditiveService = contractAdditiveService;            
            _contractLineService = contractLineService;
            _disagreementContractService = disagreementContractService;
            _contractModificationLineService = contractModificationLineService;
            _contractModificationServiceAdditiveService = contractModificationServiceAdditiveService;
            _contractModificationReadjustAdditiveService = contractModificationReadjustAdditiveService;
            _contractModificationDateAdditiveService = contractModificationDateAdditiveService;
            _contractModificationDisagreementService = contractModificationDisagreementService;
            _classificationService = classificationService;
            _contractDownPaymentQueryServ = new ContractDownPaymentQueryService();
            _measurementQuerys = new MeasurementQuerys();
            _additiveQueryServ = new ContractAdditiveQueryService();
        }

        public List<ContractModification> GetAll()
        {
            return _contractModificationRepository.GetAll();
        }

        public List<ContractModification> GetByContractId(int contractId)
        {
            return _contractModificationRepository.GetByContractId(contractId);
        }

        public List<ContractModificationViewModel> GetContractModificationViewModelsToContractManagentForm(int contractId, EContractModificationStatus status, string userName, string searchValue = null)
        {
            return _contractModificationRepository.GetContractModificationViewModelsToContractManagentForm(contractId, status, userName, searchValue);
        }

        public List<Contracts.ContractModifications.ViewModels.ContractModificationFlowViewModel> GetContractModificationFlowViewModelsToApprovation(FiltersContractApproval filter, string userName, ApprovalFlowStatusEnum statusFlow = ApprovalFlowStatusEnum.None)
        {
            return _contractModificationRepository.GetContractModificationFlowViewModelsToApprovation(filter, userName, statusFlow);
        }

        public List<ContractModification> GetByStatus(ContractStatusEnum status)
        {
            return _contractModificationRepository.GetByStatus(status);
        }

        public ContractModification GetById(int id)
        {
            var val = _contractModificationRepository.GetById(id);
            // A missing row becomes NotFoundByIdException, so this method returns either a
            // modification or throws.
            if (val == null)
                throw new NotFoundByIdException(id, "alteração contratual".i18n());

            return val;
        }

        public void FillLines(ContractModification contractModification)
        {
            // Replaces the whole Lines list with what is stored, so any unsaved lines already in
            // the list are dropped.
            contractModification.Lines = _contractModificationLineService.GetByModificationId(contractModification.Id);
        }

        public ContractModificationLine CreateModificationLineAndAddServiceAdditive(ContractAdditive additive)
        {
            // Returns null and stores nothing when the additive has no lines or is not New. In
            // Update, this is how an additive that is already stored is left to the matching
            // Update step.
            if (!additive.Lines.Any() || additive.StateRecord != eState.New)
                return null;

            // The additive is stored before its line is built. ValidDocTotal below therefore runs
            // after AddAdditive has already been called.
            additive.SetPendingAprovationAndEnableContractModification();
            _contractAdditiveService.AddAdditive(additive);
            ContractModificationLine contractModificationLine = _contractModificationServiceAdditiveService.CreateContractModificationLine(additive);
            contractModificationLine.ValidDocTotal();

            return contractModificationLine;
        }

        public ContractModificationLine CreateModificationLineAndAddReadjustAdditive(ContractAdditive additive)
        {
            if (!additive.Lines.Any() || additive.StateRecord != eState.New)
                return null;

            // Customer contracts are refused before any contract line lookups or storage take
            // place.
            if (additive.IsConstumerContract())
                throw new System.Exception("Não é possível reajustar contrato de cliente".i18n());

            ValidateLines(additive.Lines.Select(c => c.ContractLineId).ToList());
            // Lines marked Deleted do not count. For example, lines of 100, 50 and a deleted 30
            // give a total of 150.
            additive.DocTotal = additive.Lines.Where(c => c.StateRecord != eState.Deleted).Sum(x => x.AdditiveLineTotal);
            additive.SetPendingAprovationAndEnableContractModification();
            _contractAdditiveService.AddAdditive(additive);
            ContractModificationLine contractModificationLine = _contractModificationReadjustAdditiveService.CreateContractModificationLine(additive);
            contractModificationLine.ValidDocTotal();

            return contractModificationLine;
        }

        public ContractModificationLine CreateModificationLineAndAddDateAdditive(ContractAdditive additive)
        {
            // Gated on the conclusion dates instead of on lines. Nothing happens unless
            // DateConclusion exists, reports changed dates, and the additive is New.
            if (additive.DateConclusion == null || !additive.DateConclusion.HaveNewDatesBeenChanged || additive.StateRecord != eState.New)
                return null;

            additive.SetPendingAprovationAndEnableContractModification();
            _contractAdditiveService.AddAdditive(additive);
            // No ValidDocTotal call follows, which matches ValidDocTotal itself accepting any
            // total on a date line.
            ContractModificationLine contractModificationLine = _contractModificationDateAdditiveService.CreateContractModificationLine(additive);

            return contractModificationLine;
        }

        public ContractModificationLine CreateModificationLineAndAddDisagreement(DisagreementContract disagreement)
        {
            if (!disagreement.Lines.Any() || disagreement.StateRecord != eState.New)
                return null;

            // Each referenced contract line must exist and pass ValidContractLine before the
            // disagreement is stored, as in the readjust case, but there is no customer-contract
            // check.
            ValidateLines(disagreement.Lines.Select(c => c.ContractLineId).ToList());
            disagreement.SetPendingAprovationAndEnableContractModification();
            _disagreementContractService.AddDisagreementContract(disagreement);
            ContractModificationLine contractModificationLine = _contractModificationDisagreementService.CreateContractModificationLine(disagreement);
            contractModificationLine.ValidDocTotal();

            return contractModificationLine;
        }

        /// <summary>
        /// Acts only on parts already stored and changed. The linked line is read before the
        /// additive is updated, then takes its new total and is stored through the line service.
        /// </summary>
        public void UpdateModificationLineAndServiceAdditive(ContractAdditive additive)
        {
            if (additive.StateRecord != eState.Updated)
                return;

            ContractModificationLine contractModificationLine = _contractModificationServiceAdditiveService.GetContractModificationLine(additive);
            _contractAdditiveService.UpdateAdditiveAndLines(additive);
            contractModificationLine.DocTotal = additive.DocTotal;
            contractModificationLine.StateRecord = eState.Updated;
            _contractModificationLineService.Update(contractModificationLine);

        }

        public void UpdateModificationLineAndReadjustAdditive(ContractAdditive additive)
        {
            // Acts only on an additive in the Updated state. Like the service update, it reads the
            // line before updating the additive and then copies the additive's DocTotal onto the
            // line.
            if (additive.StateRecord != eState.Updated)
                return;

            ContractModificationLine contractModificationLine = _contractModificationReadjustAdditiveService.GetContractModificationLine(additive);
            _contractAdditiveService.UpdateAdditiveAndLines(additive);
            contractModificationLine.DocTotal = additive.DocTotal;
            contractModificationLine.StateRecord = eState.Updated;
            _contractModificationLineService.Update(contractModificationLine);
        }

        public void UpdateModificationLineAndDateAdditive(ContractAdditive additive)
        {
            // Unlike the other update steps, the line's DocTotal is left as it is. Only the state
            // is set to Updated, and the line goes through the line service's Update.
            if (additive.StateRecord != eState.Updated)
                return;

            ContractModificationLine contractModificationLine = _contractModificationDateAdditiveService.GetContractModificationLine(additive);
            _contractAdditiveService.UpdateAdditiveAndLines(additive);
            contractModificationLine.StateRecord = eState.Updated;
            _contractModificationLineService.Update(contractModificationLine);
        }

        public void UpdateModificationLineAndDisagreement(DisagreementContract disagreement)
        {
            // Same order as the additive updates, but the document is stored through the
            // disagreement service and its DocTotal is copied onto the line.
            if (disagreement.StateRecord != eState.Updated)
                return;

            ContractModificationLine contractModificationLine = _contractModificationDisagreementService.GetContractModificationLine(disagreement);
            _disagreementContractService.UpdateDisagreementContract(disagreement);
            contractModificationLine.DocTotal = disagreement.DocTotal;
            contractModificationLine.StateRecord = eState.Updated;
            _contractModificationLineService.Update(contractModificationLine);
        }

        public void AddModificationLineOnContractModification(ContractModification contractModification, ContractModificationLine contractModificationLine)
        {
            // Skips the null that a Create method returns when it created nothing.
            if (contractModificationLine != null)
                contractModification.Lines.Add(contractModificationLine);
        }

        public void SaveModificationLines(ContractModification contractModification)
        {
            // New lines take the modification's DBName and Id before being added, which is why Add
            // and Update call this only after storing the modification. Updated lines are passed
            // on unchanged, and lines in any other state are left alone.
            foreach (var line in contractModification.Lines)
            {
                if (line.StateRecord == eState.New)
                {
                    line.DBName = contractModification.DBName;
                    line.ContractModificationId = contractModification.Id;
                    _contractModificationLineService.Add(line);
                }
                else if (line.StateRecord == eState.Updated)
                    _contractModificationLineService.Update(line);
            }
        }

        public void Add(ContractModification contractModification, IContractModificationProcessParam processParam)
        {
            // All checks below run before any document is stored: user access, no down payment,
            // measurement, billing or disagreement in progress on the contract, and no repeated
            // contract line ids.
            ValidClassificationUser(contractModification.ContractId);
            // Cleared so that only the lines created by this call are attached and saved.
            contractModification.Lines.Clear();
            ValidateDocLinkedContract(contractModification.ContractId);
            ValidContractLineIdsInReadjustAndDisagreement(processParam);
            contractModification.CreateDate = _dataBaseHelperRepository.GetServerDate();
            contractModification.SetStatusPendingApproval();
            contractModification.SetCreateByContractPlus();
            contractModification.Validate();

            ContractModificationLine cmLineService = CreateModificationLineAndAddServiceAdditive(processParam.ServiceAdditive);
            ContractModificationLine cmLineReadjust = CreateModificationLineAndAddReadjustAdditive(processParam.ReadjustAdditive);
            ContractModificationLine cmLineDate = CreateModificationLineAndAddDateAdditive(processParam.DateAdditive);
            ContractModificationLine cmLineDisagreement = CreateModificationLineAndAddDisagreement(processParam.Disagreement);

            AddModificationLineOnContractModification(contractModification, cmLineService);
            AddModificationLineOnContractModification(contractModification, cmLineReadjust);
            AddModificationLineOnContractModification(contractModification, cmLineDate);
            AddModificationLineOnContractModification(contractModification, cmLineDisagreement);

            // Line validation and the total depend on the attached lines, so they come after the
            // four attach calls.
            contractModification.ValidateLines();
            contractModification.SetDocTotal();

            // The modification is stored before its lines, because new lines take its Id. The
            // approval flow starts only after both are stored.
            _contractModificationRepository.Add(contractModification);
            SaveModificationLines(contractModification);
            SendToApprovalFlowProcess(contractModification);
            SetStatusDatabase(contractModification);
        }

        public void Update(ContractModification contractModification, IContractModificationProcessParam processParam)
        {
            // Update skips the contract-state and duplicate-line checks that Add runs.
            ValidClassificationUser(contractModification.ContractId);
            contractModification.Lines.Clear();
            contractModification.Validate();

            // Each document goes through both a Create step and an Update step, but at most one of
            // them acts: Create needs the state New and Update needs Updated. A document added
            // during editing therefore gets a new line, and a changed one refreshes its existing
            // line.
            ContractModificationLine cmLineServiceAdd = CreateModificationLineAndAddServiceAdditive(processParam.ServiceAdditive);
            ContractModificationLine cmLineReadjustAdd = CreateModificationLineAndAddReadjustAdditive(processParam.ReadjustAdditive);
            ContractModificationLine cmLineDateAdd = CreateModificationLineAndAddDateAdditive(processParam.DateAdditive);
            ContractModificationLine cmLineDisagreement = CreateModificationLineAndAddDisagreement(processParam.Disagreement);

            UpdateModificationLineAndServiceAdditive(processParam.ServiceAdditive);
            UpdateModificationLineAndReadjustAdditive(processParam.ReadjustAdditive);
            UpdateModificationLineAndDateAdditive(processParam.DateAdditive);
            UpdateModificationLineAndDisagreement(processParam.Disagreement);

            AddModificationLineOnContractModification(contractModification, cmLineServiceAdd);
            AddModificationLineOnContractModification(contractModification, cmLineReadjustAdd);
            AddModificationLineOnContractModification(contractModification, cmLineDateAdd);
            AddModificationLineOnContractModification(contractModification, cmLineDisagreement);

            _contractModificationRepository.Update(contractModification);
            SaveModificationLines(contractModification);
            // The flow is resent only when the status is pending correction; in any other status
            // the modification is saved and the flow is left as it is.
            ReSendToApprovalFlowProcess(contractModification);
            SetStatusDatabase(contractModification);
        }

        public void SendToApprovalFlowProcess(ContractModification contractModification)
        {
            _contractModificationRepository.SendToApprovalFlowProcess(contractModification);
        }

        public void ReSendToApprovalFlowProcess(ContractModification contractModification)
        {
            if (contractModification.IsStatusPendingCorrection())
                _contractModificationRepository.ReSendToApprovalFlowProcess(contractModification.Id);
        }

        void SetStatusDatabase(ContractModification contractModification)
        {
            // After saving, the modification and its lines not marked Deleted return to Initial,
            // so a later SaveModificationLines neither adds nor updates them again. Deleted lines
            // keep their state.
            contractModification.StateRecord = eState.Initial;
            contractModification.Lines.Where(c => c.StateRecord != eState.Deleted).ToList().ForEach(x => x.StateRecord = eState.Initial);
        }

        public void ValidContractLineIdsInReadjustAndDisagreement(IContractModificationProcessParam processParam)
        {
            var contractLinesIdByReadjust = processParam.ReadjustAdditive.Lines.Select(c => c.ContractLineId);
            var contractLinesIdByDisagreement = processParam.Disagreement.Lines.Select(c => c.ContractLineId);

            // Three checks, and the first one that matches throws: an id appears twice in the
            // readjust, twice in the disagreement, or in both. For example, readjust ids {4, 7}
            // with disagreement ids {7} pass the first two checks and fail the third, because 7 is
            // in both.
            foreach (var group in contractLinesIdByReadjust.GroupBy(contractLineId => contractLineId))
                if (group.Count() > 1)
                    throw new System.Exception("Uma linha de contrato foi informada mais de uma vez no aditivo de reajuste.");

            foreach (var group in contractLinesIdByDisagreement.GroupBy(contractLineId => contractLineId))
                if (group.Count() > 1)
                    throw new System.Exception("Uma linha de contrato foi informada mais de uma vez no distrato.");

            if (contractLinesIdByReadjust.Any(contractLineId => contractLinesIdByDisagreement.Contains(contractLineId)))
                throw new System.Exception("Uma mesma linha de contrato foi informada no aditivo de reajuste e distrato.");
        }

        public void ValidateDocLinkedContract(int contractId)
        {
            // The order decides which message is shown when several conditions hold: down payment,
            // then a measurement in approval, correction or approved, then a measurement released
            // for billing, then a pending disagreement, and finally the helper's own additive
            // check.
            if (_contractDownPaymentQueryServ.ExistAnyPendingOrApproved(contractId))
                throw new System.Exception("Contrato está em processo de adiantamento: Existe adiantamento pendente de aprovação ou aprovado.".i18n());

            if (_measurementQuerys.CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(contractId))
                throw new ContractInBillingOrProvisioningProcessException(contractId);

            if (_measurementQuerys.HasMsrBillingAllowedWithAllowBillingByC1(contractId))
                throw new System.Exception("Contrato está em processo de faturamento/provisionamento: Existe medição liberada para faturamento.".i18n());

            if (DisagreementQueryService.ExistDisagreementPendingOfAprovation(contractId))
                throw new System.Exception("Contrato está em processo de distrato.".i18n());

            _additiveQueryServ.ValidAdditiveMultipleAdjustmentOrPartnerChange(contractId);
        }

        public void ValidateLines(List<int> contractLineIds)
        {
            // Each id is looked up through the line service, and the first id with no line throws,
            // so later ids are not checked.
            foreach (int contractLineId in contractLineIds)
            {
                ContractLine contractLine = _contractLineService.Get(contractLineId);
                if (contractLine == null)
                    throw new System.Exception("Linha do contrato com código [{0}] não encontrada.".Fmt(contractLineId));

                ValidContractLine(contractLine);
            }
        }

        /// <summary>
        /// Same checks for lines that are already loaded, without the lookup.
        /// </summary>
        public void ValidateLines(List<ContractLine> contractLines)
        {
            foreach (ContractLine contractLine in contractLines)
                ValidContractLine(contractLine);
        }

        public void ValidContractLine(ContractLine contractLine)
        {
            // The first of three conditions that holds throws: a pending service or readjust
            // additive on the line, no balance left, or a total-disagreement or conclusion status.
            // Each message names the item by its code and name.
            if (ExistAdditiveLinesPending(contractLine.Id))
                throw new System.Exception("Item [{0}]-[{1}] possui aditivo pendente de aprovação/correção.".Fmt(contractLine.ItemCode, contractLine.ItemName));

            if (!contractLine.HasBalance())
                throw new System.Exception("Item [{0}]-[{1}] não possui saldo.".Fmt(contractLine.ItemCode, contractLine.ItemName));

            if (contractLine.IsDisagreementTotalOrConclusion())
                throw new System.Exception("Item [{0}]-[{1}] possui status do distrato total/conclusão.".Fmt(contractLine.ItemCode, contractLine.ItemName));
        }

        public bool ExistAdditiveLinesPending(int contractLineId)
        {
            // Date additives are not in this list, so a pending date additive does not block the
            // line.
            List<ContractAdditiveTypeEnum> additiveTypesToVerify = new List<ContractAdditiveTypeEnum>
            {
                ContractAdditiveTypeEnum.Service,
                ContractAdditiveTypeEnum.Readjust
            };

            return _additiveQueryServ.ExistAdditivePendingByTypeAndLine(contractLineId, additiveTypesToVerify);
        }

        public void ValidClassificationUser(int contractId)
        {
            ClassificationUserRestrictAccess classificationUserRestrictAccess = _classificationService.GetClassificationUserRestrictAccess();
            // The classification check runs only when the restrict-access setting for contract
            // modifications is on. It takes the contract's classification and the connected user's
            // name, and what happens on failure is left to ValidateClassificationUser.
            if (classificationUserRestrictAccess.RestrictCntModificationByClassification)
            {
                int classificationId = _classificationService.GetClassificationIdByContractId(contractId);
                _classificationService.ValidateClassificationUser(classificationId, Connection.Instance.ConnectionParameter.UserName, "modificação de contrato".i18n());
            }

        }
    }
}
