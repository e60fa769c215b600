/*
 * Where a release's value comes from: manual entry, the contract, a title or manual journal entry,
 * a financial report, an account balance, a calculated or previous base, or a calculation.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseValueOriginEnum
    {
        [Description("Não Informado")]
        None,

        [Description("Manual")]
        Manual,

        [Description("Contrato")]
        Contract,

        [Description("Título Ou Lançamento Contábil Manual")]
        TitleOrLcm,

        [Description("Relatório Financeiro")]
        FinancialReport,

        [Description("Saldo da Conta Contábil")]
        AccountingAccountBalance,

        /// <summary>
        /// Shares its name with ReleaseTypeEnum.CalculatedBase, but the two enums are distinct
        /// types with different numeric values.
        /// </summary>
        [Description("Base Calculada")]
        CalculatedBase,

        [Description("Calculado")]
        Calculated,

        [Description("Base Anterior")]
        PreviousBase,

    }
}
