/*
 * Holds the criteria for searching distribution calculations. The constructor starts both id lists
 * empty, so callers can add to them without a null check.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationFilters : IDistributionCalculationFilters
    {
        public DistributionCalculationFilters()
        {
            ContractIds = new List<int>();
            ClassificationIds = new List<int>();
        }

        public int ContractId { get; set; }
        public int UndertakingId { get; set; }
        public string CardCode { get; set; }
        public int Status { get; set; }
        public DateTime? RefDateStart { get; set; }
        public DateTime? RefDateEnd { get; set; }
        /// <summary>
        /// The setter is public, so a caller can still replace this list, or ClassificationIds,
        /// with null.
        /// </summary>
        public List<int> ContractIds { get; set; }
        public List<int> ClassificationIds { get; set; }
    }
}
