/*
 * Returns billing calculations for the given filters; expressions default to null and
 * onlyGuaranteed to false when callers leave them out.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcStructureQuery {
        List<BillingCalculation> GetBillCalculationViewModel(BillingFilters filters, List<BillingCalculationExpression> expressions = null, bool onlyGuaranteed = false);
    }
}
