/*
 * Enumerates calculation statuses with explicit values 0 to 7, then adds aliases, giving 12 names
 * over 8 values. Canceled is 6 and Accounted is 7, so a numeric check such as status >=
 * Distributed also matches Canceled and Accounted.
 */
using System.ComponentModel;

namespace ContractOne.DI.DistributionInvestors.DistributionsCalculation
{
    public enum DistributionCalculationStatusEnum
    {
        [Description("Não Informado")]
        None = 0,
        [Description("Aberta")]
        Open = 1,
        [Description("Calculada")]
        Calculated = 2,
        [Description("Calculada IRRF")]
        CalculatedIrrf = 3,
        [Description("Liberada")]
        Released = 4,
        [Description("Distribuída")]
        Distributed = 5,
        [Description("Cancelada")]
        Canceled = 6,
        [Description("Contabilizada")]
        Accounted = 7,
        // Names the calculation screens use for the same statuses; None stands for every status
        // in their filter.
        [Description("Não Informado")]
        All = None,
        [Description("Aberta")]
        Initial = Open,
        [Description("Calculada IRRF")]
        IrrfCalculated = CalculatedIrrf,
        [Description("Contabilizada")]
        AccountingPosted = Accounted
    }
}
