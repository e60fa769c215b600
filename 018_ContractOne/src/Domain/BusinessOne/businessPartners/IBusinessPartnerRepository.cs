/*
 * Lists every BusinessPartner or those of one card type, and fetches a partner or just its
 * BusinessPartnerName by card code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.businessPartners
{
    public interface IBusinessPartnerRepository
    {
        List<BusinessPartner> GetAll();

        List<BusinessPartner> GetAllByCardType(string cardType);

        BusinessPartner GetByCardCode(string cardCode);

        BusinessPartnerName GetBusinessPartnerName(string cardCode);
    }
}
