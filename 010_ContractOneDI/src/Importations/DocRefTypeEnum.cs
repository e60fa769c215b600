/*
 * Enumerates document reference types. Contract is 1 here but 0 in FilterDocRefTypeEnum, so
 * convert between them by name.
 */
namespace ContractOne.DI.Importations
{
    public enum DocRefTypeEnum
    {
        None = 0,
        Contract,
        Additive,
        Measurement
    }

    public enum FilterDocRefTypeEnum
    {
        Contract,
        Measurement
    }
}
