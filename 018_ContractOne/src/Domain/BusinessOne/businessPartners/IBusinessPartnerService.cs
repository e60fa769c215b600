/*
 * Returns a BusinessPartnerName by card code. The provider and client variants also take a bool
 * flag and the current card name. They return a BusinessPartnerName in every case, so the flag
 * decides which name comes back rather than whether one does.
 */
namespace ContractOne.Domain.BusinessOne.businessPartners
{
    public interface IBusinessPartnerService
    {
        BusinessPartnerName GetBusinessPartnerName(string cardCode);

        BusinessPartnerName GetProviderCardName(bool sendProviderNameUpdatedToDocMark, string cardCode, string currentCardName);

        BusinessPartnerName GetClientCardName(bool sendClientNameUpdatedToDocMark, string cardCode, string currentCardName);
    }
}
