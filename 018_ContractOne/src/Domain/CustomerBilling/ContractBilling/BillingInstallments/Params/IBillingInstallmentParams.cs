/*
 * Declares read-only installment billing parameters, with the calculation parameters nested
 * inside.
 */
namespace ContractOne.Domain.CustomerBilling.ContractBilling.BillingInstallments.Params;

public interface IBillingInstallmentParams
{
    IBillingCalcParams BillingCalcParams { get; }
    bool NotGenerateDocSap { get; }
    string SysCurrency { get; }
}
