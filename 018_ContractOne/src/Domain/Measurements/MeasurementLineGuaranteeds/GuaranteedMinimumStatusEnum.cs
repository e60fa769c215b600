/*
 * Guaranteed-minimum state of a measurement line: None is 0 and LinkedAtCalculationMinimumValue is
 * 1.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;

public enum GuaranteedMinimumStatusEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Vinculado à parcela")]
    LinkedAtCalculationMinimumValue,
}
