/*
 * Handles the contract lifecycle over injected repositories: loading, saving new and draft
 * contracts, updating with draft promotion, resending for approval, and blocking or unblocking
 * with a history record. Update resets the instance field haveDraft, ValidateAndChangeState sets
 * it, and Update then reads it within the same call. Block and UnBlock load the contract, check
 * its state, change status and reason, build a ContractBlockHist and save both inside one
 * TransManager transaction. FillUserFieldsTempInContract loads the contract's header user-field
 * values into its UserFieldsTemp list.
 */
using System;
using System.Data;
using System.Linq;
using Obberel.Framework;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Contracts.Measurements.Repositories;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Provisions.ContractProvisions.Services;
using ContractOne.DI.Settings;
using ContractOne.DI.Settings.Validations;
using ContractOne.DI.Sbo;
using static ContractOne.DI.Settings.Validations.UserValidation;
using ContractOne.DI.UserFieldsDoc;
using ContractOne.DI.UserFieldsDoc.Interfaces;
using static ContractOne.Domain.Prefix;
using static ContractOne.Common.Localizations.LanguageExtension;
using ContractOne.Common.Verifications;
using Obberel.DI;
using TransactionType = ContractOne.DI.Settings.Validations.UserValidation.TransactionType;

namespace ContractOne.DI.Contracts.Services
{
    public class ContractService : IContractService
    {
        private IContractRepository _contractRepository;
        private IMeasurementRepository _measurementRepository;
        private IDataBaseHelperRepository _dataBaseHelperRepository;
        private IUserFieldDService _userFieldDService;
        /// <summary>
        /// Instance state: set when a draft has been validated during the current Update, so that
        /// call also runs CreateApproval after the save.
        /// </summary>
        private bool haveDraft = false;

        public ContractService(IContractRepository contractRepository, IMeasurementRepository measurementRepository,
            IDataBaseHelperRepository dataBaseHelperRepository, IUserFieldDService userFieldDService)
        {
            _contractRepository = contractRepository;
            _measurementRepository = measurementRepository;
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _userFieldDService = userFieldDService;
        }

        public Contract Get(int contractId)
        {
            return _contractRepository.Get(contractId);
        }
        
        public Contract GetContractByKey(int contractId)
        {
            // The key lookup is handed a new Contract that carries only the requested Id.
            var contract = DBContractOne.CreateObject<Contract>();
            contract.Id = contractId;
            contract.SetDisableCollectionChangedEnable();

            return _contractRepository.GetByKey(contract);
        }

        public ContractTypeEnum GetContractType(int contractId)
        {
            var contractType = _contractRepository.GetContractType(contractId);

            // None from the repository means no contract has that Id, so the method throws instead
            // of returning it.
            if (contractType == ContractTypeEnum.None)
                throw new Exception($"Não foi encontrado contrato com código [{contractId}]");

            return contractType;
        }

        public void Add(Contract contract)
        {
            // Either validation can throw, which stops the save before the repository is reached.
            contract.ValidIfAvailableProductHasUndertaking(contract.AvailableProduct);
            contract.ValidByClassification();
            _contractRepository.Add(contract);
            // Marked Unchanged after a successful save, as after every save in this class.
            contract.StateRecord = eState.Unchanged;
        }

        public void AddDraft(Contract contract)
        {
            // Drafts skip the validations Add runs; those are applied later, when Update promotes
            // the draft.
            contract.ContractStatusEnum = ContractStatusEnum.Draft;
            _contractRepository.Add(contract);
            contract.StateRecord = eState.Unchanged;
        }

        public void Update(Contract contract)
        {
            // Reset on each call so a value left by an earlier Update on this instance cannot
            // trigger an approval.
            haveDraft = false;
            if (contract.IsDraft())
                ValidateAndChangeState(contract);
            
            _contractRepository.Update(contract);
            // The approval is created only after the PendingApproval status has been saved by the
            // repository.
            if (haveDraft)
                contract.CreateApproval();
            
            contract.StateRecord = eState.Unchanged;
        }

        private void ValidateAndChangeState(Contract contract)
        {
            // The status moves to PendingApproval before any validation runs; if one throws, the
            // object keeps that status in memory although nothing is saved and haveDraft stays
            // false.
            contract.ContractStatusEnum = ContractStatusEnum.PendingApproval;

            // One Setting is read and shared by ValidFields and ValidateClassificationUser.
            var setting = Setting.GetSetting();
            contract.ValidIfAvailableProductHasUndertaking(contract.AvailableProduct);
            contract.ValidByClassification();
            contract.ValidFields(setting);

            contract.ValidPriceGuarantee();

            contract.ValidCalculationTypeMinimumValue();

            contract.ValidDistributionPrctFromUndertakings();
            
            contract.ValidSaleReportTypeByItem();
            
            contract.ValidWhenHasCalculationTypeReport();

            contract.ValidateAlternativeNumber();

            // The classification check is made for the user of the current DI connection.
            contract.ValidateClassificationUser(setting, contract.ClassificationId,
                Connection.Instance.ConnectionParameter.UserName);
            
            contract.ValidUserFields();
            
            contract.SetCreateByContractPlus();

            haveDraft = true;
        }

        public void UpdateDraft(Contract contract)
        {
            // Saves with no validation, status change or approval, so a draft stays a draft.
            _contractRepository.Update(contract);
            contract.StateRecord = eState.Unchanged;
        }

        /// <summary>
        /// Order: pre-update checks, then Update, which may promote a draft and create its
        /// approval. After that comes either a resend for approval when the contract is pending
        /// correction, or the user validations for an update transaction on the saved Id.
        /// </summary>
        public void UpdateContractAndValid(Contract contract)
        {
            contract.ValidUserFieldsOnBeforeUpdate();
            
            contract.ValidIfExistContractWithStoreIdWhenUpdate();

            contract.ValidIfAvailableProductHasUndertaking(contract.AvailableProduct);

            contract.ValidByClassification();

            this.Update(contract);

            if (contract.IsPendingCorrection())
            {
                ReSendToApproval(contract);
            }
            else
                UserValidationService.ExecuteValidation(ValidationPlaceEnum.Contract, contract.Id,
                    TransactionType.Update);
        }

        public void ReSendToApproval(Contract contract)
        {
            var approvalService = ApprovalServiceFactory.CreateApprovalForContract();

            // The approval service is built for contracts and given the DI connection's user as
            // the one resending.
            approvalService.ReSendToApproval(contract.Id, 0, Connection.Instance.ConnectionParameter.UserName);
        }

        public void Corrected(Contract contract)
        {
            // The state check runs inside the transaction scope, and trans.Complete is reached
            // only when it passes and the resend returns without throwing.
            using (TransManager trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                if (!contract.IsPendingCorrection())
                    throw new Exception($"Contratado não pode ser enviado para aprovação, pois não está pendente de correção");

                ReSendToApproval(contract);

                trans.Complete();
            }
        }

        public void Block(int contractId, string reason)
        {
            // Checks run in this order: missing reason, contract not active, then a linked
            // measurement still pending approval or provisioning. The first that fails throws
            // before anything is changed.
            var contract = GetContractByKey(contractId);

            if (string.IsNullOrEmpty(reason))
                throw new Exception(i18n("Motivo do bloqueio não informado"));

            if (!contract.IsActived())
                throw new Exception(i18n("Contrato deve estar ativo para poder bloquear."));

            if (_measurementRepository.IsMeasurementImpeditiveToBlockContract(contractId))
                throw new Exception(i18n("Não é possível realizar bloqueio do contrato. Existe medição vinculada pendente de aprovação/provisionamento."));

            // Status and reason must be set before CreateBlockHist, which copies BlockingReason
            // and reads IsBlocked() from the contract.
            SetBlocked(contract);

            contract.BlockingReason = reason;

            ContractBlockHist blockHist = CreateBlockHist(contract);
            SaveContractBlockedOrUnblocked(contract, blockHist);
        }

        public void UnBlock(int contractId, string reason = "")
        {
            // The reason is optional here and defaults to empty, which then becomes the history
            // entry's reason.
            var contract = GetContractByKey(contractId);

            if (!contract.IsBlocked())
                throw new Exception(
                    i18n("O Contrato deve estar bloqueado para poder desbloqueá-lo."));

            // Unblocking always sets the status to Active.
            SetUnBlocked(contract);

            contract.BlockingReason = reason;

            ContractBlockHist blockHist = CreateBlockHist(contract);
            SaveContractBlockedOrUnblocked(contract, blockHist);
        }

        public void SaveContractBlockedOrUnblocked(Contract contract, ContractBlockHist blockHist)
        {
            // Saves the history row first and marks it Unchanged, then saves the contract through
            // Update; both run in one transaction, and Complete is called only if neither throws.
            using (TransManager trans = Obberel.DI.TransManager.GetTrans("default", true))
            {
                _contractRepository.AddBlockHist(blockHist);
                blockHist.StateRecord = eState.Unchanged;

                Update(contract);

                trans.Complete();
            }
        }

        public ContractBlockHist CreateBlockHist(Contract contract)
        {
            ContractBlockHist blockHist = DBContractOne.CreateObject<ContractBlockHist>();
            blockHist.ContractId = contract.Id;
            blockHist.Reason = contract.BlockingReason;
            blockHist.Block = contract.IsBlocked();
            // The date comes from the database server, not from the local clock.
            blockHist.BlockDate = _dataBaseHelperRepository.GetServerDate();

            return blockHist;
        }

        private void SetBlocked(Contract contract) => contract.ContractStatusEnum = ContractStatusEnum.Blocked;

        private void SetUnBlocked(Contract contract) => contract.ContractStatusEnum = ContractStatusEnum.Active;

        public DataTable GetContracts(BillingFilters filters, string pUserName, string companyDb
            , ContractTypeEnum contractType, ClassificationTypeEnum classificationType, DimensionService dimensionService)
        {
            return _contractRepository.GetContracts(filters, pUserName, companyDb, contractType, classificationType, dimensionService);
        }

        public DataTable GetContractsToBeneficiaryProvision(IProvisionFilter filters, string pUserName, string companyDb
            , DimensionService dimensionService)
        {
            return _contractRepository.GetContractsToBeneficiaryProvision(filters, pUserName, companyDb, dimensionService);
        }

        public void FillUserFieldsTempInContract(Contract contract)
        {
            // Points at this contract's row in the contract table and at the user-field
            // definitions for the contract header.
            var userFieldHelperParams = new UserFieldHelperParams(Contract.Definition.TableName, Contract.FieldsName.Id, contract.Id, ApprovalPlaceEnum.Contract, UserFieldDocumentLineTypeEnum.Header);
            var userFields = _userFieldDService.GetDocument(userFieldHelperParams.TableName, userFieldHelperParams.FieldName, userFieldHelperParams.Id);
            var listOfUserFields = _userFieldDService.GetUserFields(userFieldHelperParams.ApprovalPlaceType, userFieldHelperParams.DocumentLineType);

            // Only definitions flagged OnSap take a value from the loaded row; the rest keep the
            // Value they came with.
            foreach (var uf in listOfUserFields.Where(c => c.OnSap))
            {
                // A field is filled only when the row has its column and the value there is
                // neither null nor DBNull. If the query returned no rows and such a column exists,
                // Rows[0] throws IndexOutOfRangeException.
                if (userFields.Columns.Contains(Prefix.UserFieldName(uf.FieldName)) &&
                    !Verify.IsNullOrDbNull(userFields.Rows[0][Prefix.UserFieldName(uf.FieldName)]))
                    uf.Value = userFields.Rows[0][Prefix.UserFieldName(uf.FieldName)];
            }

            // Replaces the whole list, so entries placed there earlier are dropped.
            contract.UserFieldsTemp.Clear();
            contract.UserFieldsTemp.AddRange(listOfUserFields);
        }
    }
}
