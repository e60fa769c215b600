/*
 * Runs contract approvals for a user name, approves one contract through the provider integration,
 * and marks document attaches signed for a provider.
 */
using System.Collections.Generic;
using ContractOne.DI.Approvals;

namespace ContractOne.DI.Settings.SignProviders.Services
{
    public interface ISignProviderIntegrationApprovalService
    {
        void ApprovalContracts(string userName);
        void ApprovalContractBySignProviderIntegration(List<ApprovalFlow> flows, int contractId, string userName);
        void SetDocumentAttachesSigned(List<SignProviderIntegrationApproval> providerIntegrationApprovals, SignProvider signProvider);
    }
}
