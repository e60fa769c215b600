/*
 * Declares persistence for CenterCostUser records, with lookup by key and by ocrCode, and two list
 * queries that take a user code: GetAllByNotCenterCostUserCode and GetAllByCenterCostUserCode.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostUsers;

public interface ICenterCostUserRepository
{
    void Add(CenterCostUser centerCostUser);

    void Remove(CenterCostUser centerCostUser);

    void Update(CenterCostUser centerCostUser);

    List<CenterCostUser> GetAllCenterCostUsers();

    CenterCostUser GetByKey(int centerCostUser);

    List<CenterCostUser> GetByDimCodeCenterCostCode(string ocrCode);
    
    List<CenterCostUser> GetAllByNotCenterCostUserCode(string userCode);

    List<CenterCostUser> GetAllByCenterCostUserCode(string userCode);
}
