/*
 * Whether a figure is a percentage (1) or a value (2), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

public enum TypeValueEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Percentual")]
    Percentage = 1,

    [Description("Valor")]
    Value = 2
}
