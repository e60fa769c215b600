/*
 * Declares one lookup: the UndertakingPeriodAndOwner records for a list of undertaking products at
 * a reference date, with the product type named by its full namespace.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.DistributionInvestors.ReleaseTypes;
using ContractOne.DI.Sbo;
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.UndertakingsPeriodAndOwner
{
    public interface IUndertakingPeriodAndOwnerService
    {
        List<UndertakingPeriodAndOwner> GetBy(List<ContractOne.DI.Undertakings.Products.UndertakingProducts.UndertakingProduct> undertakingProducts, DateTime referenceDate);
    }
}
