/*
 * Declares one read returning rent measurement distribution view models for a tax value range id.
 */
using System.Collections.Generic;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public interface IRentMeasurementDistributionQuery
    {
        List<RentMeasurementDistributionViewModel> GetRentMeasurementDistributions(int taxValueRangeId);
    }
}
