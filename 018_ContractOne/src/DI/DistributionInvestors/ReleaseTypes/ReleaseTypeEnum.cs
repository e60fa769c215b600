/*
 * Release types used in investor distributions, with Portuguese display labels. They cover
 * accounting, calculated and distribution bases, profit or loss, rents, past losses, deductions
 * and others.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseTypeEnum
    {
        /// <summary>
        /// Values run from None = 0 up to Others = 10 in declared order, so adding a member in the
        /// middle shifts every later stored number.
        /// </summary>
        [Description("Não Informado")]
        None,

        [Description("Base Contábil")]
        AccountingBase,

        [Description("Base Calculada")]
        CalculatedBase,

        [Description("Lucro/Prejuízo Contábil")]
        AccountingProfitOrLoss,

        [Description("Base Distribuição")]
        DistributionBase,

        [Description("Lucro/Prejuízo Financeiro")]
        FinancialProfitOrLoss,

        [Description("Aluguel Mínimo")]
        MinimumRent,

        [Description("Aluguel Fixo")]
        FixedRent,

        [Description("Prejuízo de Períodos Passados")]
        LossPastPeriods,

        [Description("Deduções")]
        Deductions,

        [Description("Outros")]
        Others,
    }
}
