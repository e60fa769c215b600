/*
 * Contract side: provider (1) or customer (2), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

public enum ContractTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Fornecedor")]
    Provider = 1,

    [Description("Cliente")]
    Customer = 2
}
