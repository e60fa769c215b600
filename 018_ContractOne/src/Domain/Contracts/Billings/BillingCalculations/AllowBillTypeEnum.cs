/*
 * Billing source kinds with explicit values 0 to 4, with None as 0.
 */
namespace ContractOne.Domain.Contracts.Billings.BillingCalculations
{
    public enum AllowBillTypeEnum
    {
        None = 0,
        Measurement = 1,
        Installment = 2,
        Calculation = 3,
        ExtraCost = 4
    }
}
