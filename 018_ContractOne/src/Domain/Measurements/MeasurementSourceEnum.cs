/*
 * Origin of a measurement, with explicit values 0 to 3; Medicao, at 0, is the default.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements;

public enum MeasurementSourceEnum
{
    [Description("Medição")]
    Medicao = 0,

    [Description("Faturamento")]
    Faturamento = 1,

    [Description("Distribuição de Aluguel")]
    RentDistribution = 2,

    [Description("Distribuição de Condomínio")]
    CondominiumDistribution = 3,
}
