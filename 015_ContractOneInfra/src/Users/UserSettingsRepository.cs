/*
 * Stores and reads UserSettings rows only through the generic base repository methods, with reads
 * keyed by user code.
 */
using ContractOne.Domain;
using ContractOne.Domain.Users;
using ContractOne.Infra.BancoDeDados;
using LinqToDB.Mapping;
using System.Linq;

namespace ContractOne.Infra.Users;
public class UserSettingsRepository : BaseRepository<UserSettings>, IUserSettingsRepository
{
    public UserSettingsRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    public void Add(UserSettings userSettings)
    {
        base.Add(userSettings);
    }

    public UserSettings GetByCode(string userCode)
    {
        // Returns the first row with that code, or a new default UserSettings when none match.
        var listResult = base.GetListBy(c => c.UserCode == userCode);
        if (listResult.Any())
        {
            return listResult.FirstOrDefault();
        }
        return new();
    }

    public void Update(UserSettings userSettings)
    {
        base.Update(userSettings);
    }

    protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
    }
}
