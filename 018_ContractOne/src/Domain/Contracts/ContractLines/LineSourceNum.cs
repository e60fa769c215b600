/*
 * Where a contract line came from: none (0), the contract (1) or an additive (2).
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum LineSourceNum
{
    [Description("Nenhum")]
    None = 0,

    [Description("Contrato")]
    Contract = 1,

    [Description("Aditivo")]
    Additive = 2
}
