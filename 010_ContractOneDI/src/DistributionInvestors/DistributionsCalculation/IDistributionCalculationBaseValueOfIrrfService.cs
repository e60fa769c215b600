/*
 * Declares one query: the IRRF base values for a list of distribution calculation ids, returned
 * together in one list.
 */
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public interface IDistributionCalculationBaseValueOfIrrfService
    {
        List<DistributionCalculationBaseValueOfIrrf> GetListBy(List<int> distributionCalculationIds);
    }
}
