/*
 * Partner source: customer (1) or owner (2), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

public enum PartnerSourceEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Cliente")]
    Customer = 1,

    [Description("Proprietário")]
    Owner = 2
}
