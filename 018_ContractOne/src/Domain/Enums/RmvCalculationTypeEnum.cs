/*
 * Chooses a calculation mode: direct, by cubic meter or by volume.
 */
namespace ContractOne.Domain.Enums
{
    public enum RmvCalculationTypeEnum
    {
        None = 0,
        Direct = 1,
        CubicMeter = 2,
        Volume = 3
    }
}
