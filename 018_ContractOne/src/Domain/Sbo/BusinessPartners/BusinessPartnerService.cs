/*
 * Wraps IBusinessPartnerRepository with two lookups by card code. GetBusinessPartnerDto turns a
 * missing row into BusinessPartnerNotFoundException, so it never hands null to its caller.
 * GetReleaseInstallmentType casts the repository's value straight to ReleaseInstallmentTypeEnum
 * with no not-found check.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Billings;
using ContractOne.Domain.Sbo.BusinessPartners.Exceptions;

namespace ContractOne.Domain.Sbo.BusinessPartners;

public class BusinessPartnerService : IBusinessPartnerService
{
    private readonly IBusinessPartnerRepository _businessPartnerRepository;

    public BusinessPartnerService(IBusinessPartnerRepository businessPartnerRepository)
    {
        _businessPartnerRepository = businessPartnerRepository;
    }

    public BusinessPartnerDto GetBusinessPartnerDto(string cardCode)
    {
        var businessPartner = _businessPartnerRepository.GetBusinessPartnerDto(cardCode);

        if (businessPartner == null)
            throw new BusinessPartnerNotFoundException(cardCode);
        
        return businessPartner;
    }

    public ReleaseInstallmentTypeEnum GetReleaseInstallmentType(string cardCode)
    {
        var releaseInstallmentType = _businessPartnerRepository.GetReleaseInstallmentType(cardCode);
        // An explicit enum cast does not validate, so a number with no matching member still comes
        // back as that number rather than throwing.
        return (ReleaseInstallmentTypeEnum)releaseInstallmentType;
    }
}
