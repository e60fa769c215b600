/*
 * A service contract for CenterCostPeriod records. It offers single add and remove, a batch save
 * from a CenterCostPeriodModel that reports through a ContractOneResultResponse, and lookups by
 * key, by center-cost code, by user code, and by center cost with or without a dimension code.
 */
using ContractOne.Domain.Exeptions;
using ContractOne.Domain.Security.Settings.CenterCostPeriods;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.CenterCostPeriods
{
    public interface ICenterCostPeriodService
    {
        void Add(CenterCostPeriod centerCostUser);
        void Remove(CenterCostPeriod centerCostUser);
        ContractOneResultResponse SaveFromList(CenterCostPeriodModel ucenterCostUserModel);
        CenterCostPeriod GetByKey(int centerCostId);
        List<CenterCostPeriod> GetAllCenterCostPeriods();
        List<CenterCostPeriod> GetAllByCenterCostCode(string centerCostCode);
        List<CenterCostPeriod> GetAllByUserCode(string userCode);
        List<CenterCostPeriod> GetAllNotContainsCenterCostUser(string userCode);
        List<CenterCostPeriod> GetAllCenterCostPeriodInnerOcr();
        CenterCostPeriod GetByCenterCostAndDimCode(string ocrCode, string dimCode);
        CenterCostPeriod GetByCenterCost(string ocrCode);
    }
}
