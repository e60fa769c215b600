/*
 * Lists the statuses of a distribution calculation, each paired with a Portuguese display label.
 */
using System.ComponentModel;

namespace ContractOne.Business.DistributionInvestors.DistributionsCalculation
{
    public enum DistributionCalculationStatusEnum
    {
        /// <summary>
        /// None is value 0, so an unset field of this enum type reads as None.
        /// </summary>
        [Description("Não Informado")]
        None,

        [Description("Aberta")]
        Open,

        [Description("Calculada")]
        Calculated,

        [Description("Calculada IRRF")]
        CalculatedIrrf,

        [Description("Liberada")]
        Released,

        [Description("Distribuída")]
        Distributed,

        [Description("Cancelada")]
        Canceled,

        [Description("Contabilizada")]
        Accounted,
    }
}
