/*
 * Origins of a measurement; Medicao is 0, so it is the enum's default value.
 */
namespace ContractOne.DI.Measurements;

public enum MeasurementSourceEnum
{
    Medicao = 0,
    Faturamento = 1,
    RentDistribution = 2,
    CondominiumDistribution = 3
}
