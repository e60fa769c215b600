/*
 * Stores the business partner of a contract additive: add, remove, update, fetch by key, and fetch
 * a single record by additive id.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IAdditiveBusinessPartnerRepository
    {
        void Add(AdditiveBusinessPartner contractAdditiveBusinessPartner);
        void Remove(AdditiveBusinessPartner contractAdditiveBusinessPartner);
        void Update(AdditiveBusinessPartner contractAdditiveBusinessPartner);
        AdditiveBusinessPartner GetByKey(int id);
        AdditiveBusinessPartner GetByContractAditive(int contractAdditiveId);
    }
}
