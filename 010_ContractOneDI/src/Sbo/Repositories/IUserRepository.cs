/*
 * Declares listing regular users for a company database.
 */
using Obberel.DI.B1.Users;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IUserRepository
    {
        List<User> GetRegularUsers(string companyDb);
    }
}
