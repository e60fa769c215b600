/*
 * Kinds of measurement source; Medicao is zero, so it is also the default value.
 */
namespace ContractOne.Domain.Enums
{
    public enum MeasurementSourceEnum
    {
        Medicao = 0,
        Faturamento = 1,
        RentDistribution = 2,
        CondominiumDistribution = 3,
    }
}
