/*
 * Extra cost direction: a charge (1) or a discount (2), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

public enum ProductExtraCostTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Cobrança")]
    Cost = 1,

    [Description("Desconto")]
    Discount = 2
}
