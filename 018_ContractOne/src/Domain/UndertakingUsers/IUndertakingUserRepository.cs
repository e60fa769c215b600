/*
 * Repository for UndertakingUser records, with add, remove and update calls and lookups by integer
 * key, project code or user code.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.UndertakingUsers
{
    public interface IUndertakingUserRepository
    {
        void Add(UndertakingUser undertakingUser);
        void Remove(UndertakingUser undertakingUser);
        void Update(UndertakingUser undertakingUser);
        List<UndertakingUser> GetAllUndetakingUsers();
        /// <summary>
        /// Returns one record; the parameter is named undertakingId.
        /// </summary>
        UndertakingUser GetByKey(int undertakingId);
        List<UndertakingUser> GetByPrjCode(string prjCode);
        List<UndertakingUser> GetAllByUserCode(string userCode);
    }
}
