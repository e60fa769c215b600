/*
 * Checks the signing status of contract attachments sent for digital signature and carries the
 * outcome back into the contract approval flow. ApprovalContracts is the entry point: it groups
 * approval flows by contract, calls ApprovalContractBySignProviderIntegration for each one, then
 * runs a separate pass over active contracts. In both paths, approval records are grouped by their
 * DocumentIntegrationId, and the envelope status is read once per group from the first record. A
 * signed envelope leads to document download and attachment update, while cancelled or declined
 * envelopes mark the attachments and disapprove the contract.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using log4net;
using Obberel.DI;
using ContractOne.DI.Approvals;
using ContractOne.DI.Contracts;
using ContractOne.DI.Settings.SignProviders.Repositories;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public class SignProviderPlugSignService : ISignProviderIntegrationApprovalService
    {
        private readonly ISignProviderIntegrationApprovalRepository _integrationApprovalRepository;
        private readonly ISignProviderIntegrationRepository _signProviderIntegrationRepository;
        private readonly ISignProviderRepository _signProviderRepository;
        private readonly ISignProviderDocumentApprovalService _documentApprovalService;
        /// <summary>
        /// The logger name is the bare class name from typeof(...).Name, not the
        /// namespace-qualified name.
        /// </summary>
        private readonly ILog Logger = LogManager.GetLogger(typeof(SignProviderPlugSignService).Name);

        public SignProviderPlugSignService(
            ISignProviderIntegrationApprovalRepository integrationApprovalRepository,
            ISignProviderIntegrationRepository signProviderIntegrationRepository,
            ISignProviderRepository signProviderRepository,
            ISignProviderDocumentApprovalService documentApprovalService)
        {
            _integrationApprovalRepository = integrationApprovalRepository;
            _signProviderIntegrationRepository = signProviderIntegrationRepository;
            _signProviderRepository = signProviderRepository;
            _documentApprovalService = documentApprovalService;
        }

        /// <summary>
        /// Looks up only InventSign approvals for the contract, so attachments from other provider
        /// types are not checked here. Unlike the active-contract pass, nothing here catches
        /// exceptions from the status or document calls, so they reach the caller.
        /// </summary>
        public void ApprovalContractBySignProviderIntegration(List<ApprovalFlow> flows, int contractId, string userName)
        {
            Logger.Debug($"Pesquisando anexos enviados vinculados ao contrato [{contractId}]....");

            List<SignProviderIntegrationApproval> providerIntegrationApprovals = _integrationApprovalRepository
                .GetIntegrationApprovals(contractId, SignProviderTypeEnum.InventSign);

            IEnumerable<IGrouping<string, SignProviderIntegrationApproval>> grouping = providerIntegrationApprovals
                   .GroupBy(c => c.DocumentIntegrationId);

            foreach (IGrouping<string, SignProviderIntegrationApproval> group in grouping)
            {
                // Every record in a group shares one DocumentIntegrationId, so the first record
                // supplies the provider and envelope id for the whole group.
                var integrationApproval = group.First();

                SignProvider signProvider = _signProviderRepository.Get(integrationApproval.SignProviderId);

                Logger.Debug("Verificando status do arquivo (transação InventSign)");
                string transactionStatus = _signProviderIntegrationRepository.GetEnvelopeStatus(signProvider, integrationApproval.DocumentIntegrationId);

                // A pending envelope uses break, not continue, so any later groups for this
                // contract are not checked in this call.
                if (transactionStatus.ToDocStatusEnumPlugSign() == ePlugSignEnvelopeStatus.Pending)
                {
                    Logger.Debug($"Arquivo não está assinado....");
                    break;
                }

                // The attachment updates and the contract approval or disapproval share this
                // scope, and Complete is reached only if both return without throwing.
                using (TransManager trans = TransManager.GetTrans("default", true))
                {
                    if (transactionStatus.ToDocStatusEnumPlugSign() == ePlugSignEnvelopeStatus.Signed)
                    {
                        SetDocumentAttachesSigned(group.ToList(), signProvider);

                        // The full list for the contract is passed, not just this group;
                        // SetDocumentAttachesSigned has already set AttachStatusEnum on the
                        // group's objects, and those same objects are in that list.
                        _documentApprovalService.ApproveContract(providerIntegrationApprovals, flows, userName, contractId);
                    }
                    else
                    {
                        // Any status other than Pending, Signed or Cancelled ends up here as
                        // Declined.
                        ContractDocumentAttachStatusEnum attachStatusEnum =
                            transactionStatus.ToDocStatusEnumPlugSign() == ePlugSignEnvelopeStatus.Cancelled
                            ? ContractDocumentAttachStatusEnum.Cancelled
                            : ContractDocumentAttachStatusEnum.Declined;

                        SetDocumentAttachesCancelledOrDeclined(group.ToList(), signProvider, attachStatusEnum);

                        _documentApprovalService.DisaproveContract(providerIntegrationApprovals, flows, userName, contractId);
                    }

                    trans.Complete();
                }
            }

        }

        /// <summary>
        /// Handles approvals on active contracts and only acts on Signed envelopes; it never
        /// approves or disapproves. An error in one group is logged with its contract and
        /// attachment ids, and the loop moves on to the next group.
        /// </summary>
        private void SignActiveContractByProviderIntegration()
        {
            Logger.Debug("Pesquisando anexos enviados vinculados a contratos ativos....");

            List<SignProviderIntegrationApproval> providerIntegrationApprovals = _integrationApprovalRepository
                       .GetIntegrationApprovalsByActiveContracts(SignProviderTypeEnum.InventSign);

            IEnumerable<IGrouping<string, SignProviderIntegrationApproval>> grouping = providerIntegrationApprovals
                   .GroupBy(c => c.DocumentIntegrationId);

            foreach (IGrouping<string, SignProviderIntegrationApproval> group in grouping)
            {
                var integrationApproval = group.First();

                SignProvider signProvider = _signProviderRepository.Get(integrationApproval.SignProviderId);

                Logger.Debug("Verificando status do arquivo (transação InventSign)");

                try
                {
                    string transactionStatus = _signProviderIntegrationRepository
                        .GetEnvelopeStatus(signProvider, integrationApproval.DocumentIntegrationId);

                    if (transactionStatus.ToDocStatusEnumPlugSign() != ePlugSignEnvelopeStatus.Signed)
                    {
                        Logger.Debug($"Arquivo não está assinado....");
                        continue;
                    }

                    using (TransManager trans = TransManager.GetTrans("default", true))
                    {
                        SetDocumentAttachesSigned(group.ToList(), signProvider);
                        trans.Complete();
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(
                         $"Erro ao verificar status do arquivo. Contrato [{integrationApproval.ContractId}], Anexo [{integrationApproval.ContractDocumentAttachId}]: {e.Message}",
                         e);
                }
            }
        }

        /// <summary>
        /// The grouping key DocId is passed as the contract id. For example, flows with DocId 7 and
        /// SeqId 2 and 1 become the ordered list [1, 2] and are sent as contract 7. The
        /// active-contract pass runs only after every contract group has been handled.
        /// </summary>
        public void ApprovalContracts(string userName)
        {
            Logger.Debug("Pesquisando fluxos de aprovação vinculados a sequência que utiliza assinatura digital....");
            List<ApprovalFlow> approvalFlows = _integrationApprovalRepository.GetApprovalFlowsToSignProvider();

            IEnumerable<IGrouping<int, ApprovalFlow>> grouping = approvalFlows.GroupBy(c => c.DocId);

            foreach (var group in grouping)
            {
                List<ApprovalFlow> flows = group.OrderBy(c => c.SeqId).ToList();

                ApprovalContractBySignProviderIntegration(flows, group.Key, userName);
            }

            SignActiveContractByProviderIntegration();
        }

        /// <summary>
        /// Downloads each attachment's signed file from the provider using its integration id,
        /// attach id and document key, then stores it through the approval service. The in-memory
        /// status is set to Signed so that callers holding the same objects see the change.
        /// </summary>
        public void SetDocumentAttachesSigned(List<SignProviderIntegrationApproval> providerIntegrationApprovals, SignProvider signProvider)
        {
            foreach (var integrationApproval in providerIntegrationApprovals)
            {
                MemoryStream memoryStream = _signProviderIntegrationRepository
                    .GetDocument(signProvider, integrationApproval.DocumentIntegrationId, integrationApproval.ContractDocumentAttachId, integrationApproval.DocumentKey);

                _documentApprovalService
                    .SetDocAttachSigned(integrationApproval.ContractDocumentAttachId, memoryStream);

                integrationApproval.AttachStatusEnum = ContractDocumentAttachStatusEnum.Signed;
            }
        }

        /// <summary>
        /// Downloads nothing; only the stored attachment status and the in-memory status are set to
        /// the given value.
        /// </summary>
        public void SetDocumentAttachesCancelledOrDeclined(List<SignProviderIntegrationApproval> providerIntegrationApprovals, SignProvider signProvider, ContractDocumentAttachStatusEnum statusEnum)
        {
            foreach (var integrationApproval in providerIntegrationApprovals)
            {
                _documentApprovalService.SetDocAttachCancelledOrDeclined(integrationApproval.ContractDocumentAttachId, statusEnum);
                integrationApproval.AttachStatusEnum = statusEnum;
            }
        }
    }
}
