/*
 * Lists the users of the given company database whose GROUPS column equals 0, the group the code
 * calls regular, and returns all matches as a list.
 */
using System;
using System.Collections.Generic;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1.Users;

namespace ContractOne.Infra.Sbo;

public class UserRepository : IUserRepository
{

    private const Int16 REGULAR_GROUP = 0;

    public List<User> GetRegularUsers(string companyDb)
    {
        User mapper = new User(companyDb);
        TableQuery query = new TableQuery(mapper, false);

        query.Where.Add(new QueryParam(mapper.Collumns[User.FieldsName.GROUPS],  eCondition.Equal,  REGULAR_GROUP));

        return mapper.FillCollection<User>(query);
    }
}
