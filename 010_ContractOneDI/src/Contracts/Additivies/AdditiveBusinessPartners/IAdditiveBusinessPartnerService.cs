/*
 * Reads an additive's business partner by additive id, saves one against its additive, and checks
 * a contract's linked document against an additive.
 */
namespace ContractOne.DI.Contracts.Additivies.AdditiveBusinessPartners {
    public interface IAdditiveBusinessPartnerService {
        AdditiveBusinessPartner GetByAdditiveId(int additiveId);
        void Save(AdditiveBusinessPartner additiveBusinessPartner, ContractAdditive additive);
        void ValidateDocLinkedContract(int contractId, int additiveId);
    }
}
