/*
 * Applies sign-provider outcomes to contract attachments and contracts. SetDocAttachSigned keeps
 * the previous file as a history row, overwrites the archive with the signed file and marks the
 * attachment signed. SetDocAttachCancelledOrDeclined only changes the status. ApproveContract and
 * DisaproveContract act only while the contract is pending approval and only when every
 * integration row has the matching status; they then delegate to a new ApprovalService for the
 * Contract place. Both attachment setters leave signed attachments untouched, and lookups that
 * find nothing throw.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Archives.Services;
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Helpers;
using System.IO;
using System.Linq;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public class SignProviderDocumentApprovalService : ISignProviderDocumentApprovalService
    {
        /// <summary>
        /// The logger is named after SignProviderDocuSignApprovalService, so this class's messages
        /// appear under that logger name.
        /// </summary>
        readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(SignProviderDocuSignApprovalService).Name);

        private readonly IDataBaseHelperRepository _dataBaseHelperRepository;
        private readonly IContractRepository _contractRepository;
        private readonly IContractDocumentAttachRepository _attachRepository;
        private readonly IArchiveService _archiveService;

        public SignProviderDocumentApprovalService(IDataBaseHelperRepository dataBaseHelperRepository
            , IContractRepository contractRepository
            , IContractDocumentAttachRepository attachRepository
            , IArchiveService archiveService)
        {
            _dataBaseHelperRepository = dataBaseHelperRepository;
            _contractRepository = contractRepository;
            _attachRepository = attachRepository;
            _archiveService = archiveService;
        }
        public void SetDocAttachSigned(int docAttachId, MemoryStream signedFile)
        {
            Logger.Debug("Atualizando anexo para assinado....");
            var attach = _attachRepository.Get(docAttachId);
            if (attach == null)
                throw new System.Exception("Anexo " + docAttachId + " não encontrado");

            // Already-signed attachments return here, so repeated calls for the same attachment
            // leave its file and history unchanged and add no duplicate history entry.
            if (attach.IsStatusSigned())
                return;

            var archive = _archiveService.Get(attach.ArchiveId);

            // History is written before the archive is overwritten, so the unsigned file is kept.
            SaveAttachFileHist(docAttachId, archive.File);
            UpdateArchive(archive, signedFile);
            attach.SetModifyState();
            attach.SetStatusSigned();
            _attachRepository.Update(attach);
            // The modify state set before Update is put back to Original once the row is written.
            // SaveAttachFileHist uses the same pattern for its history record.
            attach.StateRecord = Obberel.DI.eState.Original;
        }
        public void SetDocAttachCancelledOrDeclined(int docAttachId, ContractDocumentAttachStatusEnum statusEnum)
        {

            Logger.Debug("Atualizando anexo para cancelado ou recusado....");
            var attach = _attachRepository.Get(docAttachId);
            if (attach == null)
                throw new System.Exception("Anexo " + docAttachId + " não encontrado");

            if (attach.IsStatusSigned())
                return;

            attach.SetModifyState();
            // Only Declined yields a declined status. Every other value passed in, including
            // Signed, falls through to cancelled.
            if(statusEnum == ContractDocumentAttachStatusEnum.Declined)
                attach.SetStatusDeclined();
            else
                attach.SetStatusCancelled();

            _attachRepository.Update(attach);
            attach.StateRecord = Obberel.DI.eState.Original;
        }

        public void ApproveContract(System.Collections.Generic.List<SignProviderIntegrationApproval> integrationApprovals
            , System.Collections.Generic.List<ApprovalFlow> flows
            , string userName, int contractId)
        {
            if (!IsContractPendingApproval(contractId))
                return;

            // All is true for an empty list, so a pending contract with no integration rows is
            // approved.
            if (integrationApprovals.All(c=> c.IsAttachStatusSigned()))
            {
                Logger.Debug("Enviando contrato para aprovação....");

                var _approvalService = new ApprovalService(ApprovalPlaceEnum.Contract);
                _approvalService.Approve(flows, userName, "Aprovação via provedor de assinatura", false);

                Logger.Debug("Aprovação realizada com sucesso....");
            }
        }
        public void DisaproveContract(System.Collections.Generic.List<SignProviderIntegrationApproval> integrationApprovals
            , System.Collections.Generic.List<ApprovalFlow> flows
            , string userName, int contractId)
        {
            if (!IsContractPendingApproval(contractId))
                return;

            // A mix of statuses passes: rows that are Declined and Cancelled satisfy the check. A
            // single signed or still-pending row blocks the reproval. An empty list passes, as it
            // does in ApproveContract.
            if (integrationApprovals.All(c => c.IsAttachStatusDeclined() || c.IsAttachStatusCancelled()))
            {
                Logger.Debug("Enviando contrato para reprovação....");
                var _approvalService = new ApprovalService(ApprovalPlaceEnum.Contract);
                _approvalService.Disaprove(flows, userName, "Reprovação via provedor de assinatura");
                Logger.Debug("Reprovação realizada com sucesso....");
            }
        }

        public void UpdateArchive(Archives.Archive archive, MemoryStream file)
        {
            if (archive == null)
                throw new System.Exception("Não encontrado arquivo");

            archive.SetModifyState();
            archive.File = file;
            _archiveService.Update(archive);
        }
        /// <summary>
        /// Stamps the history row with the database server's date. A null file throws before any
        /// record is created.
        /// </summary>
        public void SaveAttachFileHist(int docAttachId, MemoryStream file)
        {
            if (file == null)
                throw new System.Exception($"Arquivo vinculado ao anexo [{docAttachId}] não encontrado");

            ContractDocumentAttachFileHist attachFileHist = Factory.DBContractOne.CreateObject<ContractDocumentAttachFileHist>();
            attachFileHist.ContractDocumentAttachId = docAttachId;
            attachFileHist.File = file;
            attachFileHist.DateAdd = _dataBaseHelperRepository.GetServerDate();
            _attachRepository.AddFileHist(attachFileHist);
            attachFileHist.StateRecord = Obberel.DI.eState.Original;
        }

        /// <summary>
        /// Throws instead of returning false when the contract does not exist, so both approve and
        /// reprove fail on an unknown id.
        /// </summary>
        public bool IsContractPendingApproval(int contractId)
        {
            Contract contract = _contractRepository.Get(contractId);
            if (contract == null)
                throw new System.Exception($"Não encontrado contrato Nº [{contractId}]");
            return contract.IsPendingApproval();
        }

    }
}
