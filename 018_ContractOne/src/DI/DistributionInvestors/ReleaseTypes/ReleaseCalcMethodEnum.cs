/*
 * Says whether a release is added or deducted in a calculation; each member carries a Portuguese
 * label.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.ReleaseTypes
{
    public enum ReleaseCalcMethodEnum{

        [Description("Não Informado")]
        None,

        [Description("Somar")]
        Add,

        [Description("Abater")]
        ShootDown,
    }
}
