/*
 * Looks up a single UserAuthorization record by the pair UserLink and PermId through the base
 * repository's GetRecordBy. No list method and no fluent mapping are defined here.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.UserPermissions;

public class UserAuthorizationRepository : BaseRepository<UserAuthorization>, IUserAuthorizationRepository
{
    public UserAuthorizationRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public UserAuthorization GetByKey(int internalKey, string permId)
    {
        // The internalKey argument is compared against the UserLink column.
        return GetRecordBy(c => c.UserLink == internalKey && c.PermId == permId);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
