/*
 * Enumerates base release types with explicit values 0 to 8. Each name and value matches the first
 * nine members of ReleaseTypeEnum, so a value cast between the two keeps its name. Casting a
 * ReleaseTypeEnum value such as 10 gives a number that Enum.IsDefined rejects here.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum BaseReleaseTypeEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Base Contábil")]
        AccountingBase = 1,
        [Description("SubTotal Para Lucro/Prejuízo Contábil")]
        SubTotalAccountingProfitOrLoss = 2,
        [Description("Base Calculada")]
        CalculatedBase = 3,
        [Description("Lucro/Prejuízo Contábil")]
        AccountingProfitOrLoss = 4,
        [Description("Base Distribuição Individual")]
        DistributionBase = 5,
        [Description("Base Distribuição Compartilhada")]
        DistributionBaseShared = 6,
        [Description("Base Após Dedução do Fundo de Reserva")]
        BaseAfterDeductionReserveFund =7,
        [Description("Lucro/Prejuízo Financeiro")]
        FinancialProfitOrLoss = 8
    }
}
