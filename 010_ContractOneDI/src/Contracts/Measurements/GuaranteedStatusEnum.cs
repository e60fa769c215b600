/*
 * Whether a measurement is guaranteed; None is the default 0.
 */
namespace ContractOne.DI.Contracts.Measurements
{
    public enum GuaranteedStatusEnum
    {
        None = 0,
        Guaranteed = 1,

    }
}
