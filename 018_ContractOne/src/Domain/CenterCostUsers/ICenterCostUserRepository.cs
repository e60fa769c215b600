/*
 * Declares storage for CenterCostUser records: add, update and remove, a full list, lookup of one
 * record by an int key, and lists by cost-center code or by user code.
 */
namespace ContractOne.Domain.CenterCostUsers
{
    public interface ICenterCostUserRepository
    {
        void Add(CenterCostUser centerCostUser);

        void Remove(CenterCostUser centerCostUser);

        void Update(CenterCostUser centerCostUser);

        List<CenterCostUser> GetAllCenterCostUsers();

        CenterCostUser GetByKey(int centerCostId);

        List<CenterCostUser> GetByCenterCostCode(string centerCostCode);

        List<CenterCostUser> GetAllByUserCode(string centerCostCode);
    }
}
