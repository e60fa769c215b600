/*
 * Declares a fluent builder for IBillingCalcParams. Each setter returns the builder so that calls
 * chain, and each of the seven properties of IBillingCalcParams has a matching setter. Build
 * produces the read-only parameters.
 */
using ContractOne.Domain.Settings.TaxModelUsers;

namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;

public interface IBillingCalcParamsBuilder
{
    IBillingCalcParams Build();
    IBillingCalcParamsBuilder SetDatesFromBillCalc(bool useDatesFromBillCalc);
    IBillingCalcParamsBuilder SetCalculationDocDate(DateTime calculationDocDate);
    IBillingCalcParamsBuilder SetCalculationTaxDate(DateTime calculationTaxDate);
    IBillingCalcParamsBuilder SetServerDate(DateTime serverDate);
    IBillingCalcParamsBuilder SetPurchaseTaxModelUser(PurchaseTaxModelUser purchaseTaxModelUser);
    IBillingCalcParamsBuilder SetTaxModelUser(TaxModelUser taxModelUser);
    IBillingCalcParamsBuilder SetBplId(int bplId);
}
