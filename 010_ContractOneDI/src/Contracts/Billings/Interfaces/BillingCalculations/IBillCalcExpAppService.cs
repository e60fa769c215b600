/*
 * Adds an expense apportionment to a billing calculation line and reads back a calculation's
 * apportionment entries as a list.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.Billings.Domain.BillingCalculations;

namespace ContractOne.DI.Contracts.Billings.Interfaces.BillingCalculations {
    public interface IBillCalcExpAppService {
        void AddExpApportionment(BillingCalculation line);
        List<BillingCalculationExpApp> GetBillingCalculationExpApps(BillingCalculation billCalc);
    }
}
