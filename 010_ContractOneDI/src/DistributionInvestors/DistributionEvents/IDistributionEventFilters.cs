/*
 * Declares event query filters. The reference date bounds are nullable, unlike the int criteria,
 * which always carry a value.
 */
using System;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    public interface IDistributionEventFilters
    {
        DateTime? RefDateStart { get; set; }
        DateTime? RefDateEnd { get; set; }
        int Status { get; set; }
        int ContractId { get; set; }
        int ReleaseTypeId { get; set; }
        int Origin { get; set; }
    }
}
