/*
 * Physical dimension of a unit: time, length, area or weight.
 */
namespace ContractOne.Domain.Enums
{
    public enum UnitTypeEnum
    {
        None = 0,
        Time = 1,
        Length = 2,
        Area = 3,
        Weight = 4,
    }
}
