/*
 * Fetches the AdditiveBusinessPartner of an additive. It also validates documents linked to a
 * contract and additive pair; that validation returns nothing.
 */
using ContractOne.Domain.Contracts.ContractAdditives;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IAdditiveBusinessPartnerService
    {
        AdditiveBusinessPartner GetByContractAditive(int contractAdditiveId);
        void ValidateDocLinkedContract(int contractId, int additiveId);
    }
}
