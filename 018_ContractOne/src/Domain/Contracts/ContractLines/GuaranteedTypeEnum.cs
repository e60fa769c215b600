/*
 * Who guarantees: the customer (1) or the owner (2), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum GuaranteedTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Garantido do Cliente")]
    Customer = 1,

    [Description("Garantido do Proprietário")]
    Owner = 2
}
