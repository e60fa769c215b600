/*
 * Declares a fluent builder for IBillingInstallmentParams. Each setter returns the builder so that
 * calls chain, with one setter for each of the three properties.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;

public interface IBillingInstallmentParamBuilder
{
    IBillingInstallmentParams Build();

    IBillingInstallmentParamBuilder SetBillingCalcParams(IBillingCalcParams billingCalcParams);

    IBillingInstallmentParamBuilder SetNotGenerateDocSap(bool notGenerateDocSap);

    IBillingInstallmentParamBuilder SetSysCurrency(string docCurrency);
}
