/*
 * Reads distribution value readjustments matching a filter.
 */
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment
{
    public interface IDistributionValueReadjustmentRepository
    {
        #region METHODS
        List<DistributionValueReadjustment> GetDistributionValueReadjustments(IDistributionValueReadjustmentFilter filters);
        #endregion
    }
}
