/*
 * Declares listing branch item groups, either all of them or those for one branch id.
 */
namespace ContractOne.Domain.Security.Settings.BranchItemGroups;

public interface IBranchItemGroupRepository
{
    IEnumerable<BranchItemGroup> GetAll();

    IEnumerable<BranchItemGroup> GetBy(int bplId);
}
