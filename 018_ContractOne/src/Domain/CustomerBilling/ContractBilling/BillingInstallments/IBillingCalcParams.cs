/*
 * Read-only bundle that holds the dates, tax models and branch id used by a billing calculation.
 * It also has methods that check the calculation dates.
 */
using ContractOne.Domain.Security.Settings.TaxModelUsers;
using ContractOne.Domain.Settings.TaxModelUsers;
using System;
using TaxModelUser = ContractOne.Domain.Settings.TaxModelUsers.TaxModelUser;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments
{
    public interface IBillingCalcParams
    {
        bool UseDatesFromBillCalc { get; }
        DateTime CalculationDocDate { get; }
        DateTime CalculationTaxDate { get; }
        DateTime ServerDate { get; }
        PurchaseTaxModelUser PurchaseTaxModelUser { get; }
        TaxModelUser TaxModelUser { get; }
        int BplId { get; }

        /// <summary>
        /// Takes a server date as an argument even though ServerDate is also exposed as a property.
        /// </summary>
        DateTime GetEffectiveDate(DateTime serverDate);
        void ValidateCalculationDocDates();
        void ValidCalculationTaxDate();
    }
}
