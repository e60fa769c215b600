/*
 * Range mode, values 0 to 2: not defined, one value range, or each value range.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum SaleRepRangeTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Um Intervalo de Valor")]
    OneValueRange = 1,

    [Description("Cada Intervalo de Valor")]
    EachValueRange = 2
}
