/*
 * Polls DocuSign for completed envelopes and turns them into signed attachments and, where
 * possible, contract approvals. ApprovalContracts loads the approval flows routed to a sign
 * provider and runs ApprovalContractBySignProviderIntegration once per contract with that
 * contract's flows. It then runs the parameterless overload over attachments of active contracts.
 * Both passes group integration rows by envelope id and ask the integration repository for the
 * envelope status. Only for completed envelopes do they call SetDocumentAttachesSigned, which
 * fetches each signed file and hands it to the document approval service. Only the per-contract
 * pass also attempts the approval, inside a transaction.
 */
using ContractOne.DI.Approvals;
using ContractOne.DI.Helpers;
using ContractOne.DI.Settings.SignProviders.Repositories;
using Obberel.DI;
using System.Collections.Generic;
using System.Linq;
using static ContractOne.DI.Settings.SignProviders.DocuSignEnumsHelper;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public class SignProviderDocuSignApprovalService : ISignProviderIntegrationApprovalService
    {
        readonly log4net.ILog Logger = log4net.LogManager.GetLogger(typeof(SignProviderDocuSignApprovalService).Name);
        public const int MINUTES_TO_SEND_REQUEST = 2;
        private readonly ISignProviderIntegrationApprovalRepository _integrationApprovalRepository;
        private readonly ISignProviderIntegrationRepository _signProviderIntegrationRepository;
        private readonly ISignProviderRepository _signProviderRepository;
        private readonly ISignProviderDocumentApprovalService _documentApprovalService;

        public SignProviderDocuSignApprovalService(ISignProviderIntegrationApprovalRepository integrationApprovalRepository
            , ISignProviderIntegrationRepository signProviderIntegrationRepository
            , ISignProviderRepository signProviderRepository
            , ISignProviderDocumentApprovalService documentApprovalService)
        {
            _integrationApprovalRepository = integrationApprovalRepository;
            _signProviderIntegrationRepository = signProviderIntegrationRepository;
            _signProviderRepository = signProviderRepository;
            _documentApprovalService = documentApprovalService;
        }

        public void ApprovalContracts(string userName)
        {
            Logger.Debug("Pesquisando fluxos de aprovação vinculados a sequência que utiliza assinatura digital....");
            List<ApprovalFlow> doingFlows = _integrationApprovalRepository.GetApprovalFlowsToSignProvider();
            // Flows are grouped by DocId, which is passed on as the contract id. Each group is
            // sorted by SeqId so the approval service receives the contract's steps in sequence
            // order.
            var approvalFlowsGroupedByDocId = doingFlows.GroupBy(c => c.DocId);
            foreach (var groupedFlow in approvalFlowsGroupedByDocId)
            {
                var flowsOrderBy = groupedFlow.OrderBy(c => c.SeqId).ToList();
                ApprovalContractBySignProviderIntegration(flowsOrderBy, groupedFlow.Key, userName);
            }
            // Runs after the per-contract pass. Attachments whose stored status is already signed
            // are not overwritten here, because SetDocAttachSigned returns early for them.
            ApprovalContractBySignProviderIntegration();
        }
        /// <summary>
        /// Handles one contract. The flows must be that contract's approval steps in SeqId order.
        /// contractId selects both the DocuSign integration rows and the contract that
        /// ApproveContract checks.
        /// </summary>
        public void ApprovalContractBySignProviderIntegration(List<ApprovalFlow> flows, int contractId, string userName)
        {
            Logger.Debug($"Pesquisando anexos enviados vinculados ao contrato [{contractId}]....");
            var integrationApprovals = _integrationApprovalRepository.GetIntegrationApprovals(contractId, SignProviderTypeEnum.DocuSign);
            // Rows that share a DocumentIntegrationId belong to one envelope. The first row of
            // each group supplies the provider and the envelope id for the status lookup.
            var groupedIntegrationApprovals = integrationApprovals.GroupBy(c => c.DocumentIntegrationId);
            foreach (var integrationApproval in groupedIntegrationApprovals)
            {
                var firstIntegrationApproval = integrationApproval.First();

                var provider = _signProviderRepository.Get(firstIntegrationApproval.SignProviderId);

                Logger.Debug("Verificando status do envelope (transação docusign)");
                string envelopeStatus = _signProviderIntegrationRepository.GetEnvelopeStatus(provider, firstIntegrationApproval.DocumentIntegrationId);
                if (DocuSignEnumsHelper.ToDocStatusEnum(envelopeStatus) != eDocuSignEnvelopeStatus.Completed)
                {
                    Logger.Debug("Envelope não está com status completo....");
                    // This is break, not continue: the first envelope that is not completed ends
                    // processing for this contract, so envelopes after it in the grouping are not
                    // checked in this call. Exceptions from the status lookup are not caught here
                    // and propagate to ApprovalContracts.
                    break;
                }

                // Complete is called only after both storing the signed files and approving the
                // contract return. An exception in either step skips it.
                using (var tran = TransManager.GetTrans("default", true))
                {
                    SetDocumentAttachesSigned(integrationApproval.ToList(), provider);
                    // Receives every integration row of the contract, not only this envelope's
                    // rows. The contract is approved only when all of its attachments read as
                    // signed, so with two envelopes the first completed one alone does not trigger
                    // approval.
                    _documentApprovalService.ApproveContract(integrationApprovals, flows, userName, contractId);
                    tran.Complete();
                }
            }
        }
        /// <summary>
        /// Sweep over all active contracts that use DocuSign. It only stores signed files and never
        /// calls ApproveContract. A failed lookup or an incomplete status skips just that envelope
        /// and logs the contract and attachment ids.
        /// </summary>
        public void ApprovalContractBySignProviderIntegration()
        {
            Logger.Debug($"Pesquisando anexos enviados vinculados a contratos ativos....");
            var integrationApprovals = _integrationApprovalRepository.GetIntegrationApprovalsByActiveContracts(SignProviderTypeEnum.DocuSign);
            var groupedIntegrationApprovals = integrationApprovals.GroupBy(c => c.DocumentIntegrationId);
            foreach (var integrationApproval in groupedIntegrationApprovals)
            {
                var firstIntegrationApproval = integrationApproval.First();

                var provider = _signProviderRepository.Get(firstIntegrationApproval.SignProviderId);                

                Logger.Debug("Verificando status do envelope (transação docusign)");
                try
                {
                    string envelopeStatus = _signProviderIntegrationRepository.GetEnvelopeStatus(provider, firstIntegrationApproval.DocumentIntegrationId);
                    if (DocuSignEnumsHelper.ToDocStatusEnum(envelopeStatus) != eDocuSignEnvelopeStatus.Completed)
                    {
                        Logger.Debug("Envelope não está com status completo....");
                        continue;
                    }
                } 
                catch (System.Exception ex)
                {
                    Logger.Error($"Erro ao verificar status do envelope. Contrato [{firstIntegrationApproval.ContractId}], Anexo [{firstIntegrationApproval.ContractDocumentAttachId}]: {ex.Message}", ex);
                    continue;
                }
                    

                SetDocumentAttachesSigned(integrationApproval.ToList(), provider);
            }
        }

        /// <summary>
        /// For each row, fetches the signed document for its envelope and attachment and saves it
        /// through SetDocAttachSigned. It then sets AttachStatusEnum to Signed on the row object
        /// itself, so callers holding the same objects see the new status without reloading.
        /// </summary>
        public void SetDocumentAttachesSigned(List<SignProviderIntegrationApproval> providerIntegrationApprovals, SignProvider signProvider)
        {
            foreach (var providerIntegrationApproval in providerIntegrationApprovals)
            {
                var signedFile = _signProviderIntegrationRepository.GetDocument(signProvider, providerIntegrationApproval.DocumentIntegrationId, providerIntegrationApproval.ContractDocumentAttachId, "");
                _documentApprovalService.SetDocAttachSigned(providerIntegrationApproval.ContractDocumentAttachId, signedFile);
                providerIntegrationApproval.AttachStatusEnum = Contracts.ContractDocumentAttachStatusEnum.Signed;
            }
        }
    }
}
