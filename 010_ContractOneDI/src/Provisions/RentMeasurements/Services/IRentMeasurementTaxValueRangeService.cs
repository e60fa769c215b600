/*
 * Declares adding rent-measurement tax value ranges built from rent-distribution ranges.
 */
using ContractOne.DI.Provisions.RentDistributions;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentMeasurements.Services
{
    public interface IRentMeasurementTaxValueRangeService
    {

        /// <summary>
        /// Overloaded for a whole list or, on the next line, a single range.
        /// </summary>
        void AddRentmsrTaxValueRange(List<RentDistributionTaxValueRange> rentDistTaxValueRanges);
        void AddRentmsrTaxValueRange(RentDistributionTaxValueRange rentDistTaxValueRange);
    }
}
