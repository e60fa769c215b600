/*
 * Enumerates accounting scenarios with explicit values 0 to 4, where 0 is None. Each member's
 * Description attribute carries its display label in Portuguese.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.AccountingScenarios
{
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
}
