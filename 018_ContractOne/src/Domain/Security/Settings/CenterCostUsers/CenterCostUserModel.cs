/*
 * Groups a list of CenterCostUser records under one user code; plain data.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostUsers;

using System.Collections.Generic;

public class CenterCostUserModel
{
    public string UserCode { get; set; }
    public List<CenterCostUser> centerCostUsers { get; set; }
}
