/*
 * Unit measure kinds. None is 0, then time, length, area and weight.
 */
namespace ContractOne.DI.UnitMeasures
{
    public enum UnitTypeEnum
    {
        None = 0,
        Time = 1,
        Length = 2,
        Area = 3,
        Weight = 4
    }
}
