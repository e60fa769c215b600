/*
 * Returns the CenterCostsCode list for a project code.
 */
using ContractOne.Domain.BusinessOne.CenterCosts.Distribuitions;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.IRubricaService
{
    public interface IRubricaService
    {
        List<CenterCostsCode> GetRubricaByProjctBudget(string projectCode);
    }
}
