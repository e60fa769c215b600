/*
 * Picks how a measurement is entered; it has no zero member, so a default value matches no name.
 */
namespace ContractOne.Domain.Enums
{
    public enum MeasurementByEnum
    {
        ByValue = 1,
        ByPercent = 2,
        ByQuantity = 3
    }
}
