/*
 * Marks whether a guaranteed minimum applies; MinimumValue is its only kind beyond None.
 */
namespace ContractOne.Domain.Enums
{
    public enum GuaranteedMinimumTypeEnum
    {
        None = 0,
        MinimumValue = 1
    }
}
