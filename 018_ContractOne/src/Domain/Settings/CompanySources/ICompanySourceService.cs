/*
 * Exposes the read side of company sources: the entity by id and its two DTO projections.
 */
namespace ContractOne.Domain.Settings.CompanySources
{
    public interface ICompanySourceService
    {
        CompanySource Get(int id);
        CompanySourceBplIdDto GetSourceBplIdDTO(int companySrouceId);
        CompanySourceCredentialDto GetCompanySourceCredentialDto(int companySrouceId);
    }
}
