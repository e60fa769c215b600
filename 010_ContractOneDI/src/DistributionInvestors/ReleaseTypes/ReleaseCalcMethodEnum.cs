/*
 * Enumerates the release calculation method, with Add as 1 and ShootDown as 2; None, the default,
 * is 0.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseCalcMethodEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Somar")]
        Add = 1,
        [Description("Abater")]
        ShootDown =2
    }
}
