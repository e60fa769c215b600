/*
 * Reads CompanySource records by key, by business place, all at once or as the default, and can
 * return a DTO holding the BPL id.
 */
namespace ContractOne.Domain.Company
{
    public interface ICompanySourceRepository
    {
        CompanySource GetByKey(int id);
        CompanySource GetBy(int businessPlaceId);
        List<CompanySource> All();
        CompanySource GetDefault();
        CompanySourceBplIdDTO GetSourceBplIdDTO(int companySrouceId);
    }
}
