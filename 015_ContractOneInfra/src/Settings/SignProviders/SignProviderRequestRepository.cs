/*
 * Fetches sign-provider requests by id and passes saves to the entity's own Add and Update.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using ContractOne.DI.Settings.SignProviders.Repositories;

namespace ContractOne.Infra.Settings.SignProviders;

public class SignProviderRequestRepository : ISignProviderRequestRepository
{
    /// <summary>
    /// Filters by Id and takes the first row, so it returns null when no request has that id.
    /// </summary>
    public SignProviderRequest Get(int id)
    {
        return DBContractOne
            .GetAll<SignProviderRequest>(new KeyValuePair<string, object>(SignProviderRequest.FieldsName.Id, id))
            .FirstOrDefault()
        ;
    }

    public void Add(SignProviderRequest request)
    {
        request.Add();
    }
    
    public void Update(SignProviderRequest request)
    {
        request.Update();
    }
}
