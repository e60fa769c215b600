using System.ComponentModel;

namespace ContractOne.Business.DistributionInvestors.DistributionEvents;

/// <summary>
/// Lists the distribution event statuses, from open through released and in calculation to
/// calculated. Canceled is 9, not 5, so the values are not consecutive.
/// </summary>
public enum DistributionEventStatusEnum
{
    [Description("Não Informado")]
    None = 0,
    [Description("Em Aberto")]
    Opened = 1,
    [Description("Liberado")]
    Released = 2,
    [Description("Em Apuração")]
    InCalculation = 3,
    [Description("Apurado")]
    Accurate = 4,
    [Description("Cancelado")]
    Canceled = 9
}
