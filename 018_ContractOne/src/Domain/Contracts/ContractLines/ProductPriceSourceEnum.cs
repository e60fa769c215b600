/*
 * Source of a product's price: calculation factor (1) or total area (2), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum ProductPriceSourceEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Fator de Cálculo")]
    CalculationFactor = 1,

    [Description("Área Total")]
    AreaTotal = 2
}
