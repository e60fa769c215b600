/*
 * Both is 0, so an unset field of this type reads as covering materials and services, not as
 * undefined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

public enum AccountingTypeEnum
{
    [Description("Ambos")]
    Both = 0,

    [Description("Materiais")]
    Material = 1,

    [Description("Serviços")]
    Service = 2
}
