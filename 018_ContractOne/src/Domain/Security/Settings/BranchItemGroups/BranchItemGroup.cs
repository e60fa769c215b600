/*
 * Pairs a branch, by id and name, with an item group's code and name. It is plain data with no
 * behaviour.
 */
namespace ContractOne.Domain.Security.Settings.BranchItemGroups;

public class BranchItemGroup
{
    public int Id { get; set; }
    public int BLPId { get; set; }
    public string BPLName { get; set; }
    public int GrpCode { get; set; }
    public string GrpName { get; set; }
}
