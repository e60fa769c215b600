using System;
using System.Collections.Generic;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    /// <summary>
    /// Options for running a calculation over several contracts at one reference date.
    /// </summary>
    public interface IDistributionCalculationParam
    {
        DateTime ReferenceDate { get; set; }
        List<int> ContractIds { get; set; }
        string UserName { get; set; }

        /// <summary>
        /// Data de Referencia para da Previsão, apenas para realce visual
        /// </summary>
        DateTime DocDateProvision { get; set; }

        /// <summary>
        /// Data para de controle da previsão, é aqui que enxerga o mês da prévisão
        /// </summary>
        DateTime TaxDateProvision { get; set; }

        /// <summary>
        /// Caso a empresa deseja utilizar a data de lançamento em vez da data de vencimento
        /// </summary>
        Boolean UseDateForProvision { get; set; }

        /// <summary>
        /// When true, the run does not create orders.
        /// </summary>
        bool NotCreateOrder { get; set; }
    }
}
