/*
 * Ways to measure; the values start at 1, so the default 0 names no member.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements;

public enum MeasurementByEnum
{
    [Description("Valor")]
    ByValue = 1,

    [Description("Percentual")]
    ByPercent = 2,

    [Description("Quantidade")]
    ByQuantity = 3,
}
