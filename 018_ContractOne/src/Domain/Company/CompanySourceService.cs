/*
 * Reads company sources from the repository. Get passes GetByKey's result through unchecked.
 * GetSourceBplIdDTO throws CompanySourceNotFoundException carrying the id when the repository
 * returns null.
 */
using ContractOne.Domain.Company.Exceptions;

namespace ContractOne.Domain.Company;

public class CompanySourceService : ICompanySourceService
{
    private readonly ICompanySourceRepository _repository;

    public CompanySourceService(ICompanySourceRepository repository)
    {
        _repository = repository;
    }

    public CompanySource Get(int id)
    {
        CompanySource source = _repository.GetByKey(id);
        return source;
    }

    public CompanySourceBplIdDTO GetSourceBplIdDTO(int companySrouceId)
    {
        var result = _repository.GetSourceBplIdDTO(companySrouceId);
        
        if(result == null) 
            throw new CompanySourceNotFoundException(companySrouceId);
        
        return result;
    }
}
