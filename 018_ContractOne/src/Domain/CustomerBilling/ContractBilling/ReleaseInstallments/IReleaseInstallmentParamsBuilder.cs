/*
 * Fluent builder for IReleaseInstallmentParams. Each setter returns the builder so calls can
 * chain, and Build returns the finished read-only set whose properties match the setters one for
 * one.
 */
using System;
using ContractOne.Domain.Security.Settings;
using ContractOne.Domain.Contracts.Billings.BillingCalculations;
using ContractOne.Domain.Classifications;
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using System.Collections.Generic;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.ReleaseInstallments
{
    public interface IReleaseInstallmentParamsBuilder
    {
        /// <summary>
        /// Call Build after the needed setters have run. The interface itself enforces no call
        /// order and no required fields.
        /// </summary>
        IReleaseInstallmentParams Build();

        /// <summary>
        /// The server date is passed in by the caller, not read by the builder.
        /// </summary>
        IReleaseInstallmentParamsBuilder SetServerDate(DateTime serverDate);
        IReleaseInstallmentParamsBuilder SetSetting(Setting setting);
        IReleaseInstallmentParamsBuilder SetBillingCalculationProcess(BillingCalculationProcess billingCalculationProcess);
        IReleaseInstallmentParamsBuilder SetClassification(Classification classification);
        IReleaseInstallmentParamsBuilder SetContract(Contract contract);
        IReleaseInstallmentParamsBuilder SetContractLine(ContractLine contractLine);
        IReleaseInstallmentParamsBuilder SetApportionments(List<Apportionment> apportionments);
        IReleaseInstallmentParamsBuilder SetUserName(string userName);
    }
}
