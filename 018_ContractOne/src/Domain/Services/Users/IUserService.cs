/*
 * User lookup, credential check and per-user settings, with users and settings keyed by a user
 * code string.
 */
using ContractOne.Domain.Users;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Users
{
    public interface IUserService
    {
        User Authenticate(string userCode, string password);
        User GetByCode(string userCode);
        /// <summary>
        /// GetByKey also takes a parameter named userCode.
        /// </summary>
        User GetByKey(string userCode);
        IEnumerable<User> All();
        void UpdateUserSettings(UserSettings settings);
        UserSettings GetUserSettings(string userCode);
    }
   
}
