/*
 * Reads UserAuthorizationTree records through the base repository. All of them come through
 * GetAll(null), and the one whose AbsId equals the given string comes through GetRecordBy. No
 * fluent mapping is added.
 */
using ContractOne.Domain;
using ContractOne.Domain.BusinessOne.UserPermissions;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;

namespace ContractOne.Infra.BusinessOne.UserPermissions;

public class UserAuthorizationTreeRepository : BaseRepository<UserAuthorizationTree>, IUserAuthorizationTreeRepository
{
    public UserAuthorizationTreeRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public IEnumerable<UserAuthorizationTree> GetAll()
    {
        return GetAll(null);
    }

    public UserAuthorizationTree GetByKey(string absId)
    {
        return GetRecordBy(c => c.AbsId == absId);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
