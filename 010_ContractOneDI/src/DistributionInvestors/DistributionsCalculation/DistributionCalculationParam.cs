/*
 * Carries the inputs for running a distribution calculation: reference date, contract ids, user,
 * provision dates and two flags. No constructor sets ContractIds, so it stays null until a caller
 * assigns it.
 */
using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public class DistributionCalculationParam : IDistributionCalculationParam
    {
        public DateTime ReferenceDate { get; set; }
        public List<int> ContractIds { get; set; }
        public string UserName { get; set; }
        public DateTime DocDateProvision { get; set; }
        public DateTime TaxDateProvision { get; set; }
        public bool UseDateForProvision { get; set; }
        public bool NotCreateOrder { get; set; }
    }
}
