/*
 * One choice, minimum value (1), beside not defined (0).
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum GuaranteedMinimumTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Valor Mínimo")]
    MinimumValue = 1,
}
