/*
 * Reads approval flows routed to sign providers, and integration approvals for a provider type,
 * either for one contract id or across active contracts.
 */
using System.Collections.Generic;
using ContractOne.DI.Approvals;

namespace ContractOne.DI.Settings.SignProviders.Repositories
{
    public interface ISignProviderIntegrationApprovalRepository
    {
        List<ApprovalFlow> GetApprovalFlowsToSignProvider();
        List<SignProviderIntegrationApproval> GetIntegrationApprovals(int contractId, SignProviderTypeEnum providerType);
        List<SignProviderIntegrationApproval> GetIntegrationApprovalsByActiveContracts(SignProviderTypeEnum providerType);
    }
}
