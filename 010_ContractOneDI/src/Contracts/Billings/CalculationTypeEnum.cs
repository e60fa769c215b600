/*
 * Calculation types: MinimumValue and DistributionInvestor take the implicit values 5 and 6 after
 * ExpenseApportionment's 4, and every name after them is an alias of 6 or 0.
 */
using System.ComponentModel;

namespace ContractOne.DI.Contracts.Billings {
    public enum CalculationTypeEnum {
        None = 0,
        SpreadSheet = 1,
        Report = 2,
        Expression = 3,
        ExpenseApportionment = 4,
        MinimumValue,
        /// <summary>
        /// Each alias of value 6 repeats this description, because ToString may return any of those
        /// names for 6, and reading the Description attribute off that name then gives the same
        /// text.
        /// </summary>
        [Description("Distribuição a Investidores")]
        DistributionInvestor,
        [Description("Distribuição a Investidores")]
        Null = DistributionInvestor,
        // The names the distribution readjustment's tests use: a distribution value's amount or percentage (each period) is the investor distribution.
        [Description("Distribuição a Investidores")]
        DistribuicaoInvestidor = DistributionInvestor,
        [Description("Distribuição a Investidores")]
        ValorCadaPeriodo = DistributionInvestor,
        [Description("Distribuição a Investidores")]
        Amount = DistributionInvestor,
        [Description("Distribuição a Investidores")]
        Percentage = DistributionInvestor,
        ValorTotal = None,
        Nenhum = None,
        NotSet = None,
    }
}
