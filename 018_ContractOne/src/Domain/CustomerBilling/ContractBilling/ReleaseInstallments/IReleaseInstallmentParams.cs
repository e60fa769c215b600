/*
 * Read-only parameter set for releasing installments. It holds the server date, settings, billing
 * calculation process, classification, contract, one contract line, a list of apportionments and
 * the user name. IReleaseInstallmentParamsBuilder builds it.
 */
using ContractOne.Domain.Security.Settings;
using System;
using ContractOne.Domain.Contracts.Billings.BillingCalculations;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using System.Collections.Generic;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    public interface IReleaseInstallmentParams
    {
        DateTime ServerDate { get; }
        Setting Setting { get; }
        BillingCalculationProcess BillingCalculationProcess { get; }
        Classification Classification { get; }
        Contract Contract { get; }
        ContractLine ContractLine { get; }
        List<Apportionment> Apportionments { get; }
        string UserName { get; }
    }
}
