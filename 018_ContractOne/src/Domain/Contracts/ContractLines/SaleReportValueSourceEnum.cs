/*
 * Value source: a percentage of the sales report total (1), a fixed value (2) or the highest value
 * (3), with 0 for not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum SaleReportValueSourceEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("% sobre o somatório do inf. de venda")]
    PercentageAboutSaleReport = 1,

    [Description("Valor Fixo")]
    FixedValue = 2,

    [Description("Maior Valor")]
    HighestValue = 3
}
