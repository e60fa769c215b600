/*
 * Status for the guaranteed minimum; LinkedAtCalculationMinimumValue takes 1 implicitly.
 */
namespace ContractOne.DI.Contracts.Measurements
{
    public enum GuaranteedMinimumStatusEnum
    {
        None = 0,
        LinkedAtCalculationMinimumValue,
    }
}
