/*
 * Fetches one CompanySource by id, or a DTO holding its BPL id.
 */
namespace ContractOne.Domain.Company
{
    public interface ICompanySourceService
    {
        CompanySource Get(int id);
        CompanySourceBplIdDTO GetSourceBplIdDTO(int companySrouceId);
    }
}
