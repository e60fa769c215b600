using System.ComponentModel;

namespace ContractOne.Domain.Contracts;

/// <summary>
/// Application a record came from: one of three sources numbered 1 to 3, with 0 for not defined.
/// </summary>
public enum SourceApplicationEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Contract Plus")]
    ContractPlus = 1,

    [Description("Contract Web")]
    ContractWeb = 2,

    [Description("Serviço Medição")]
    ServiceMeasurement = 3
}
