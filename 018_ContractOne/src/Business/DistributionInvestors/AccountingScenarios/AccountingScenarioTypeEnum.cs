/*
 * Lists the accounting scenarios for investor distribution: profit, accounting loss, financial
 * loss, or both losses. The Portuguese Description attribute gives each one's label.
 */
using System.ComponentModel;

namespace ContractOne.Business.DistributionInvestors.AccountingScenarios;

public enum AccountingScenarioTypeEnum
{
    [Description("Não Informado")]
    None = 0,
    [Description("Lucro Contabil")]
    AccountingProfit = 1,
    [Description("Prejuízo Contábil")]
    AccountingLoss = 2,
    [Description("Prejuízo Financeiro")]
    FinancialLoss = 3,
    [Description("Prejuízo Contábil e Financeiro")]
    AccountingAndFinancialLoss = 4
}
