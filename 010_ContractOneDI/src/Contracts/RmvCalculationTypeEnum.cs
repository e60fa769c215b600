
/*
 * Calculation types named direct, cubic meter and volume; None is zero.
 */
namespace ContractOne.DI.Contracts {
    public enum RmvCalculationTypeEnum {
        None = 0,
        Direct = 1,
        CubicMeter = 2,
        Volume = 3,
    }
}
