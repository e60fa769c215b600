using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Header of an accounting entry produced for a distribution, carrying its dates, branch and
    /// contract.
    /// </summary>
    public interface IDistributionAccounting
    {
        /// <summary>
        /// Referência do Rateio
        /// </summary>
        int UndertakingId { get; set; }
        /// <summary>
        /// Data Ref
        /// </summary>
        DateTime RefDate { get; set; }
        /// <summary>
        /// Data do Documento
        /// </summary>
        DateTime TaxDate { get; set; }
        /// <summary>
        /// Data Rate
        /// </summary>
        DateTime DueDate { get; set; }
        /// <summary>
        /// Filial
        /// </summary>
        int BranchCode { get; set; }
        /// <summary>
        /// Cenário
        /// </summary>
        String Scenario { get; set; }
        /// <summary>
        /// Id Distrinuição PN
        /// </summary>
        int DistributionId { get; set; }

        /// <summary>
        /// Id do Contrato
        /// </summary>
        int ContractId { get; set; }

        /// <summary>
        /// Id da Linha do Contrato
        /// </summary>
        int ContractLine { get; set; }

        /// <summary>
        /// TotalDebit and TotalCredit hold the sums of the lines' Debit and Credit.
        /// </summary>
        decimal TotalDebit { get; set; }

        decimal TotalCredit { get; set; }

        /// <summary>
        /// Lina do Lancamento
        /// </summary>
        List<IDistributionAccountingLine> Lines { get; set; }
    }
}
