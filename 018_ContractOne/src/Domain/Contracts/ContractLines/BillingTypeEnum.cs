using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLines;

/// <summary>
/// How a contract line is billed.
/// </summary>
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
    MeasuredInstallment = 5
}
