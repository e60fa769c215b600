/*
 * Source of a measurement line; ContractLine is 0, so it is the default value.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements.MeasurementLines;

public enum MeasurementLineSourceEnum
{
    [Description("Linha do Contrato")]
    ContractLine = 0,

    [Description("Linha de Medição")]
    MeasurementLineLinked = 1,
}
