/*
 * Calculation method of a line, values 0 to 6. Value 0 is named None, but its Description reads
 * "defined", not the "não definido" other enums here give None.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum CalculationTypeEnum
{
    [Description("Definido")]
    None = 0,

    [Description("Planilha")]
    SpreadSheet = 1,

    [Description("Informativo de Venda")]
    Report = 2,

    [Description("Expressão")]
    Expression = 3,

    [Description("Rateio de Despesas")]
    ExpenseApportionment = 4,

    [Description("Valor Mínimo")]
    MinimumValue = 5,

    [Description("Distribuição a Investidores")]
    DistributionInvestor = 6
}
