/*
 * Enumerates release subtypes: General is 1 and ReserveFund is 2, with None as 0, the default
 * value.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseSubTypeEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Geral")]
        General =1,
        [Description("Fundo de Reserva")]
        ReserveFund = 2
    }
}
