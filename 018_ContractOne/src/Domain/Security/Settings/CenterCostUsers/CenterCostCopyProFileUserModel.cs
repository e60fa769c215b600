/*
 * Pairs a user code with a list of User records and has no behaviour of its own.
 */
namespace ContractOne.Domain.Security.Settings.CenterCostUsers;

using System.Collections.Generic;
using ContractOne.Domain.Users;

public class CenterCostCopyProFileUserModel
{
    public string UserCode { get; set; }
    public List<User> Users { get; set; }
}
