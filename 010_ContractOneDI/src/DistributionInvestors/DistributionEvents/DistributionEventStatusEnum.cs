using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.DistributionEvents
{
    /// <summary>
    /// Event lifecycle states. Canceled is 9, after Error, so code must compare by name and not by order.
    /// </summary>
    public enum DistributionEventStatusEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Em Aberto")]
        Opened = 1,
        [Description("Liberado")]
        Released= 2,
        [Description("Em Apuração")]
        InCalculation = 3,
        [Description("Apurado")]
        Accurate = 4,
        [Description("Erro")]
        Error = 5,
        [Description("Cancelado")]
        Canceled = 9
    }
}
