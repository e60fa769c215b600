/*
 * Returns every AuthorizationGroup record by passing a null argument to the base repository's
 * GetAll. DefineMappingScheme adds no fluent mapping of its own for this entity.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Collections.Generic;

namespace ContractOne.Infra.BusinessOne.UserPermissions;

public class AuthorizationGroupRepository : BaseRepository<AuthorizationGroup>, IAuthorizationGroupRepository
{
    public AuthorizationGroupRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public IEnumerable<AuthorizationGroup> GetAll()
    {
        return GetAll(null);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
