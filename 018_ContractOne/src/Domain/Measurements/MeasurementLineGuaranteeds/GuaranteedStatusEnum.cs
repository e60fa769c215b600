/*
 * Whether a measurement line is guaranteed: None is 0 and Guaranteed is 1.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements.MeasurementLineGuaranteeds;

public enum GuaranteedStatusEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Garantido")]
    Guaranteed
}
