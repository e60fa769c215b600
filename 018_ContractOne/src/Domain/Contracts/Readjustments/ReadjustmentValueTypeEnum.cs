/*
 * One choice, price list (1), beside not defined (0).
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.Readjustments;

public enum ReadjustmentValueTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Lista de Preço")]
    PriceList = 1,
}
