/*
 * Resolves business partner names either from the repository or from values the caller already
 * has. The two card-name methods share the same logic. When their flag is false, they echo back a
 * new object built from the given code and name without touching the repository. When it is true,
 * they fetch from the repository and throw BusinessPartnerNotFoundException if nothing comes back.
 */
using ContractOne.Domain.Sbo.BusinessPartners.Exceptions;

namespace ContractOne.Domain.BusinessOne.businessPartners
{
    public class BusinessPartnerService : IBusinessPartnerService
    {
        private readonly IBusinessPartnerRepository _businessPartnerRepository;

        public BusinessPartnerService(IBusinessPartnerRepository businessPartnerRepository)
        {
            _businessPartnerRepository = businessPartnerRepository;
        }

        public BusinessPartnerName GetBusinessPartnerName(string cardCode)
        {
            return _businessPartnerRepository.GetBusinessPartnerName(cardCode);
        }

        public BusinessPartnerName GetProviderCardName(bool sendProviderNameUpdatedToDocMark, string cardCode, string currentCardName)
        {
            if (!sendProviderNameUpdatedToDocMark) {
                // The built object leaves Currency unset, so callers on this path cannot rely on
                // it.
                return new BusinessPartnerName() {CardCode = cardCode, CardName = currentCardName};
            }

            BusinessPartnerName providerName = this.GetBusinessPartnerName(cardCode);

            if (providerName != null) {
                return providerName;
            }

            throw new BusinessPartnerNotFoundException(cardCode);
        }
        
        public BusinessPartnerName GetClientCardName(bool sendClientNameUpdatedToDocMark, string cardCode, string currentCardName)
        {
            if (!sendClientNameUpdatedToDocMark) {
                // As in GetProviderCardName, this path never calls the repository and leaves
                // Currency unset.
                return new BusinessPartnerName() {CardCode = cardCode, CardName = currentCardName};
            }

            BusinessPartnerName providerName = this.GetBusinessPartnerName(cardCode);

            if (providerName != null) {
                return providerName;
            }

            throw new BusinessPartnerNotFoundException(cardCode);
        }
    }
}
