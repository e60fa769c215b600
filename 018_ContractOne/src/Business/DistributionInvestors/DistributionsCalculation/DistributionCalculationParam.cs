/*
 * Carries the input for running a distribution calculation for a reference date over a list of
 * contracts, plus document and tax dates and a flag for using those dates for provision.
 * ContractIds is not initialized here, so it stays null until set.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationParam : IDistributionCalculationParam
    {
        public DateTime ReferenceDate { get; set; }
		public List<int> ContractIds { get; set; }
		public string UserName { get; set; }
		public DateTime DocDateProvision { get; set; }
        public DateTime TaxDateProvision { get; set; }
        public bool UseDateForProvision { get; set; }

    }
}
