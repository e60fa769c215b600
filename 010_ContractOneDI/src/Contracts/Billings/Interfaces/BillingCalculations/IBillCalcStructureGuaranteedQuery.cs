/*
 * Builds a table query for billing calculation view models from filters, optionally limited to
 * guaranteed lines.
 */
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcStructureGuaranteedQuery {
        Obberel.DI.TableQuery GetBillCalculationViewModelQuery(BillingFilters filters, bool onlyGuaranteed = false);
    }
}
