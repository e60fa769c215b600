/*
 * Release subtypes, General or ReserveFund, with None (0) for unset; each carries a Portuguese
 * display label.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseSubTypeEnum
    {
        [Description("Não Informado")]
        None,

        [Description("Geral")]
        General,

        [Description("Fundo de Reserva")]
        ReserveFund,
    }
}
