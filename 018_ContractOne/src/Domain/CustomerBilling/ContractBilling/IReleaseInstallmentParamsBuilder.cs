/*
 * Describes a fluent builder for the inputs of an installment release. Each setter stores one
 * value, such as the server date, settings, billing calculation process, classification, contract,
 * contract line or effective apportionments. Each setter returns the concrete nested builder so
 * calls can be chained, and Build hands back the assembled parameters.
 */
using ContractOne.Domain.Billings.BillingCalculations;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.Classifications;
using ContractOne.Domain.Contracts.ContractLines;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Settings;
using System;
using System.Collections.Generic;

namespace ContractOne.Domain.CustomerBilling.ContractBilling
{
    public interface IReleaseInstallmentParamsBuilder
    {
        ReleaseInstallmentParams Build();

        /// <summary>
        /// Setters return the concrete ReleaseInstallmentParamsBuilder rather than this interface,
        /// so chained calls keep the class type.
        /// </summary>
        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetServerDate(DateTime serverDate);

        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetSetting(Setting setting);

        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);

        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetClassification(Classification classification);

        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetContract(Contract contract);

        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetContractLine(ContractLine contractLine);

        ReleaseInstallmentParams.ReleaseInstallmentParamsBuilder SetApportionments(List<Apportionment> apportionments);
    }
}
