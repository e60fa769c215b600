/*
 * Declares UserSbo reads: one by user code, all users with email, a search by name, and the
 * signers for an int document id.
 */
using ContractOne.DI.Sbo.UsersSbo;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IUserSboService
    {
        UserSbo Get(string userCode);

        List<UserSbo> GetAllUsersWhoHaveEmail();

        List<UserSbo> GetAllBySearchCode(string userName);
        List<UserSbo> GetSignUsers(int docId);
    }
}
