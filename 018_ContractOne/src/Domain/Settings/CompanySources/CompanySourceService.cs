/*
 * Reads company sources through the repository. Get returns whatever the repository gives, while
 * both DTO lookups throw CompanySourceNotFoundException when the result is null. The credential
 * lookup also decrypts the password and attaches it as ServiceLayerUserCredentials.
 */
using ContractOne.Domain.Security;
using ContractOne.Domain.ServiceLayer.ValueObjects;
using ContractOne.Domain.Settings.CompanySources.Exceptions;

namespace ContractOne.Domain.Settings.CompanySources;

public class CompanySourceService : ICompanySourceService
{
    private readonly ICompanySourceRepository _repository;

    public CompanySourceService(ICompanySourceRepository repository)
    {
        _repository = repository;
    }

    /// <summary>
    /// Unlike the DTO lookups, this has no null check.
    /// </summary>
    public CompanySource Get(int id)
    {
        return _repository.Get(id);
    }

    public CompanySourceBplIdDto GetSourceBplIdDTO(int companySrouceId)
    {
        var sourceBplIdDTO = _repository.GetSourceBplIdDTO(companySrouceId);
        if (sourceBplIdDTO == null)
            throw new CompanySourceNotFoundException(companySrouceId);
        return sourceBplIdDTO;
    }

    public CompanySourceCredentialDto GetCompanySourceCredentialDto(int companySrouceId)
    {
        var sourceDTO = _repository.GetCompanySourceCredentialDto(companySrouceId) 
            ?? throw new CompanySourceNotFoundException(companySrouceId);

       // Only Password goes through DecryptString; UserName is used as read. The record is not
       // validated here.
       ServiceLayerUserCredentials credentials = new(sourceDTO.UserName, CryptoHelper.DecryptString(sourceDTO.Password));

        sourceDTO.ServiceLayerUserCredentials = credentials;

        return sourceDTO;
    }
}
