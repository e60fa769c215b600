/*
 * The same lookups as the repository, but this one returns the release installment type as
 * ReleaseInstallmentTypeEnum.
 */
using ContractOne.Domain.Billings;

namespace ContractOne.Domain.Sbo.BusinessPartners
{
    public interface IBusinessPartnerService
    {
        BusinessPartnerDto GetBusinessPartnerDto(string cardCode);
        ReleaseInstallmentTypeEnum GetReleaseInstallmentType(string cardCode);
    }
}
