/*
 * Declares persistence for CompanySource: lookup by id, add and update, plus two DTO reads keyed
 * by a company source id.
 */
namespace ContractOne.Domain.Settings.CompanySources
{
    public interface ICompanySourceRepository
    {
        CompanySource Get(int id);

        void Add(CompanySource companySource);

        void Update(CompanySource companySource);

        CompanySourceBplIdDto GetSourceBplIdDTO(int companySrouceId);

        CompanySourceCredentialDto GetCompanySourceCredentialDto(int companySrouceId);
    }
}
