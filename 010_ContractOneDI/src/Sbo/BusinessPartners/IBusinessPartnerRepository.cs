/*
 * Declares reading a partner's name object and active flag, both keyed by company database and
 * card code.
 */
using Obberel.DI.B1.BusinessPartners;

namespace ContractOne.DI.Sbo.BusinessPartners
{
    public interface IBusinessPartnerRepository
    {
        BusinessPartnerName GetPartnerName(string companyDb, string cardCode);

        bool IsActive(string companyDb, string cardCode);
    }
}
