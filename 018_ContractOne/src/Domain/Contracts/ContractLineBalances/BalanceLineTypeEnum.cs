/*
 * Origin of a balance entry, numbered 1 to 6 in this order: contract, initial measurement,
 * additive, dissolution, measurement, billing. Zero means not defined.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Contracts.ContractLineBalances;

public enum BalanceLineTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Contrato")]
    Contract = 1,

    [Description("Medição Inicial")]
    InitialMeasurement = 2,

    [Description("Aditivo do Contrato")]
    Additive = 3,

    [Description("Distrato do Contrato")]
    Dissolution = 4,

    [Description("Medição")]
    Measurement = 5,

    [Description("Faturamento")]
    Billing = 6
}
