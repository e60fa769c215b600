using ContractOne.DI.Common.ExceptionsHelper;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.DistributionInvestors.TaxCodeDeterminations.Actions;
using ContractOne.DI.DistributionInvestors.TaxCodeDeterminations.Services;
using ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner.Services;
using ContractOne.DI.DistributionInvestors.Undertakings.UndertakingReleases;
using ContractOne.DI.DistributionInvestors.Undertakings.UndertakingReleases.Services;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo;
using ContractOne.DI.Util.ExtensionMethods;
using SAPbobsCOM;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Reads the withholding tax base values for several calculations in one call.
    /// </summary>
    public interface IDistributionCalculationBaseValueOfIrrfService
    {
        List<DistributionCalculationBaseValueOfIrrf> GetListBy(List<int> distributionCalculationIds);
    }
}
