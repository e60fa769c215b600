/*
 * How a contract line is billed, values 0 to 5. The four aliases share values with the main names,
 * so Enum.ToString may return either name, and the aliases have no Description attribute.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

public enum BillingTypeEnum
{
    [Description("Nenhum")]
    None = 0,

    [Description("Medição")]
    Measurement = 1,

    [Description("Parcelado")]
    Installment = 2,

    [Description("Recorrente")]
    Recurrence = 3,

    [Description("Calculado")]
    Calculation = 4,

    [Description("Parcelado Medido")]
    MeasuredInstallment = 5,

    // The same types by the names the additive lines use.
    Empty = None, Intra = Installment, ByRecurrence = Recurrence, ByMeasuredInstallment = MeasuredInstallment
}
