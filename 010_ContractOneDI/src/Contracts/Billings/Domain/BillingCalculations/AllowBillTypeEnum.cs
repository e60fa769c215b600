
/*
 * Bill types for allowing billing, numbered 1 to 4, with None as zero and the default.
 */
namespace ContractOne.DI.Contracts.Billings.Domain.BillingCalculations {
    public enum AllowBillTypeEnum {
        None = 0,
        Measurement = 1,
        Installment = 2,
        Calculation = 3,
        ExtraCost = 4,
    }
}
