/*
 * Condominium index kind: not defined (0), common charges (1) or condominium fee (2).
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum CondominiumIndexTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Encargos Comuns")]
    CommonCharges = 1,

    [Description("Taxa de Condomínio")]
    CondominiumFee = 2
}
