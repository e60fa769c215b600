/*
 * Declares the same four UserSbo reads as IUserSboService: by code, by email presence, by search
 * and by document signers.
 */
using ContractOne.DI.Sbo.UsersSbo;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IUserSboRepository
    {
        UserSbo Get(string userCode);

        List<UserSbo> GetAllUsersWhoHaveEmail();

        List<UserSbo> GetAllBySearchCode(string userName);
        List<UserSbo> GetSignUsers(int docId);
    }
}
