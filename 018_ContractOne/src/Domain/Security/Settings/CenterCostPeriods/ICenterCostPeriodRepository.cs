/*
 * Declares persistence for CenterCostPeriod records. They can be queried by key, by ocrCode alone
 * or together with dimCode, and by user code, returning either lists or a single match.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostPeriods;

public interface ICenterCostPeriodRepository
{
    void Add(CenterCostPeriod centerCostUser);

    void Remove(CenterCostPeriod centerCostUser);

    void Update(CenterCostPeriod centerCostUser);

    List<CenterCostPeriod> GetAllCenterCostPeriodInnerOcr();

    List<CenterCostPeriod> GetAllCenterCostPeriods();

    CenterCostPeriod GetByKey(int centerCostUser);

    /// <summary>
    /// GetByCenterCostCode returns a list, while GetByCenterCost returns a single record for the
    /// same ocrCode input.
    /// </summary>
    List<CenterCostPeriod> GetByCenterCostCode(string ocrCode);

    List<CenterCostPeriod> GetAllByUserCode(string userCode);

    List<CenterCostPeriod> GetAllNotContainsCenterCostPeriod(string userCode);

    CenterCostPeriod GetByCenterCostAndDimCode(string ocrCode, string dimCode);

    CenterCostPeriod GetByCenterCost(string ocrCode);
}
