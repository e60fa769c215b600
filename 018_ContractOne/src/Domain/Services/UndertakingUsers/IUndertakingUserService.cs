/*
 * Maintains UndertakingUser records; single writes return void, while SaveFromList takes an
 * UndertakingUserModel rather than a list and returns a ContractOneResultResponse. Lookups go by
 * key, project code or user code.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.UndertakingUsers;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.UndertakingUsers
{
    public interface IUndertakingUserService
    {
        void Add(UndertakingUser undertakingUser);
        void Update(UndertakingUser undertakingUser);
        void Remove(UndertakingUser undertakingUser);
        ContractOneResultResponse SaveFromList(UndertakingUserModel undertakingUserModel);
        UndertakingUser GetByKey(int undertakingId);
        List<UndertakingUser> GetAllUndertakingUsers();
        List<UndertakingUser> GetAllByPrjCode(string prjCode);
        List<UndertakingUser> GetAllByUserCode(string userCode);
    }
}
