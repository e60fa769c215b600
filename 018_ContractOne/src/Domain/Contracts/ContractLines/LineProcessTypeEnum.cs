/*
 * Line process kind: not defined (0) or price guarantee (1).
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum LineProcessTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Preço Garantido")]
    PriceGuarantee = 1
}
