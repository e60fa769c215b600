/*
 * Enumerates a calculation history entry's processing state. Pending is 0, so an unset value reads
 * as Pending.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public enum DistributionCalculationHistTypeEnum
    {
        [Description("Aguardando Processamento")]
        Pending = 0,
        [Description("Processado com Sucesso")]
        Success = 1,
        [Description("Processado com Erro")]
        Error = 2,
    }
}
