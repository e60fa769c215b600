/*
 * Two repositories. One reads and creates users and fetches settings by code; the other reads,
 * adds and updates UserSettings.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Users
{
    public interface IUserRepository
    {
        User GetByCode(string userCode);
        /// <summary>
        /// Looks a user up by integer id rather than by code.
        /// </summary>
        User GetById(int UserId);
        IEnumerable<User> All();
        void CreateUser(User user);
        UserSettings GetSettings(string userCode);
    }

    public interface IUserSettingsRepository
    {
        UserSettings GetByCode(string userCode);
        void Add(UserSettings userSettings);
        void Update(UserSettings userSettings);
    }
   
}
