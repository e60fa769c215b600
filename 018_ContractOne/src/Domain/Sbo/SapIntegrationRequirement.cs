/*
 * Whether SAP integration is required: NotDefined is 0, Required is 1 and NotRequired is 2.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Sbo;

public enum SapIntegrationRequirement
{
    [Description("Não Definido")]
    NotDefined = 0,

    [Description("Obrigatório")]
    Required = 1,

    [Description("Não Obrigatório")]
    NotRequired = 2,
}
