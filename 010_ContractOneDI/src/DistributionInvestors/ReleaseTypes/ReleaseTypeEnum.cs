/*
 * Enumerates release types with explicit values 0 to 14. Values 0 to 8 share names and numbers
 * with BaseReleaseTypeEnum, while 9 to 14 exist only here. So MinimumRent (9) cast to
 * BaseReleaseTypeEnum holds a number with no named member there.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseTypeEnum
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
        AccountingProfitOrLoss= 4,
        [Description("Base Distribuição Individual")]
        DistributionBase = 5,
        [Description("Base Distribuição Compartilhada")]
        DistributionBaseShared = 6,
        [Description("Base Após Dedução do Fundo de Reserva")]
        BaseAfterDeductionReserveFund = 7,
        [Description("Lucro/Prejuízo Financeiro")]
        FinancialProfitOrLoss = 8,
        [Description("Aluguel Mínimo")]
        MinimumRent =9,
        [Description("Aluguel Fixo")]
        FixedRent = 10,
        /// <summary>
        /// The two past-period losses are 11 and 14, which are not adjacent, so no numeric range
        /// covers just those two.
        /// </summary>
        [Description("Prejuízo Financeiro Períodos Passados")]
        FinancialLossPastPeriods = 11, 
        [Description("Deduções")]
        Deductions =12,
        [Description("Outros")]
        Others =13,
        [Description("Prejuízo Contábil Períodos Passados")]
        AccountingLossPastPeriods =14
    }
}
