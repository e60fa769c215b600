/*
 * Negotiation kind, values 0 to 2: not defined, negotiated limit, or fixed value.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum ExpParamNegotiationTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Limite Negociado")]
    NegotiatedLimit = 1,

    [Description("Valor Fixo")]
    FixedValue = 2,
}
