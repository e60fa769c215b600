using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    /// <summary>
    /// Where a release value comes from, such as manual entry, contract, accounting, a report, a
    /// balance or a calculation.
    /// </summary>
    public enum ReleaseValueOriginEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Manual")]
        Manual = 1,
        [Description("Contrato")]
        Contract = 2,
        [Description("Título Ou Lançamento Contábil Manual")]
        TitleOrLcm = 3,
        [Description("Relatório Financeiro")]
        FinancialReport = 4,
        [Description("Saldo da Conta Contábil")]
        AccountingAccountBalance = 5,
        [Description("Base Calculada")]
        CalculatedBase = 6,
        [Description("Calculado")]
        Calculated =7,
        [Description("Base Anterior")]
        PreviousBase = 8,
        // Name the calculation screen uses for the calculated origin.
        [Description("Calculado")]
        Calculation = Calculated,
        // The names the distribution readjustment's tests use: a proportional or readjusted value comes from the contract; an invoice is a title.
        // Each carries its value's description, since the name a value reads back as may be any of its names.
        [Description("Contrato")]
        Contrato = Contract,
        [Description("Contrato")]
        Proportional = Contract,
        [Description("Contrato")]
        Readjustment = Contract,
        [Description("Título Ou Lançamento Contábil Manual")]
        NotaFiscal = TitleOrLcm,
        [Description("Não Informado")]
        NotSet = None
    }
}
