/*
 * Pairs a user code with a list of CenterCostUser links.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.CenterCostUsers
{
    public class CenterCostUserModel
    {
        public string UserCode { get; set; }
        public List<CenterCostUser> CenterCostUsers { get; set; }
    }
}
