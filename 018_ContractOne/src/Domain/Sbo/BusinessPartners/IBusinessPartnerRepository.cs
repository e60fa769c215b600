/*
 * Business partner reads by card code; the release installment type comes back as a raw int, and
 * MapStructure takes a LinqToDB FluentMappingBuilder.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Sbo.BusinessPartners
{
    public interface IBusinessPartnerRepository
    {
        BusinessPartnerDto GetBusinessPartnerDto(string cardCode);
        int GetReleaseInstallmentType(string cardCode);

        void MapStructure(FluentMappingBuilder fluentMappingBuilder);
    }
}
