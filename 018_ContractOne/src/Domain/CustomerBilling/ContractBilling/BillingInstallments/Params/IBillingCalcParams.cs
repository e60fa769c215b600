/*
 * Declares a read-only view of the dates, tax models and bplId used when calculating a billing,
 * plus checks on the calculation dates.
 */
using ContractOne.Domain.Settings.TaxModelUsers;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;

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
    /// Takes a server date as an argument instead of reading the ServerDate property.
    /// </summary>
    DateTime GetEffectiveDate(DateTime serverDate);
    void ValidateCalculationDocDates();
    void ValidCalculationTaxDate();
}
