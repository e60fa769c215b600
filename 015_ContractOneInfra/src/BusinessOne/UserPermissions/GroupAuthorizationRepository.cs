/*
 * Reads GroupAuthorization records through the base repository. GetAll passes null to the base
 * GetAll, and GetByKey looks up one record by the pair GroupLink and PermId. No fluent mapping is
 * added.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.UserPermissions;

public class GroupAuthorizationRepository : BaseRepository<GroupAuthorization>, IGroupAuthorizationRepository
{
    public GroupAuthorizationRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public List<GroupAuthorization> GetAll()
    {
        return GetAll(null);
    }

    public GroupAuthorization GetByKey(short groupLink, string permId)
    {
        // Both fields must match, so the same PermId under another GroupLink is not returned.
        return GetRecordBy(c => c.GroupLink == groupLink && c.PermId == permId);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
