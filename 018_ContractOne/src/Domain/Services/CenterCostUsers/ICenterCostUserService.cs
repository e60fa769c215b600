/*
 * A service contract for CenterCostUser records. It covers add, update, remove, key lookup and
 * list queries by code. It also has two batch operations, SaveFromList and
 * CopyProFileUserFromList; each takes a model and returns a ContractOneResultResponse.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.CenterCostUsers;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.CenterCostUsers
{
    public interface ICenterCostUserService
    {
        void Add(CenterCostUser centerCostUser);
        void Update(CenterCostUser centerCostUser);
        void Remove(CenterCostUser centerCostUser);
        ContractOneResultResponse SaveFromList(CenterCostUserModel centerCostUserModel);
        CenterCostUser GetByKey(int centerCostId);
        List<CenterCostUser> GetAllCenterCostUsers();
        List<CenterCostUser> GetAllByCenterCostUserCode(string centerCostCode);
        List<CenterCostUser> GetAllByNotCenterCostUserCode(string userCode);
        ContractOneResultResponse CopyProFileUserFromList(CenterCostCopyProFileUserModel centerCostCopyProFileUserModel);
    }
}
