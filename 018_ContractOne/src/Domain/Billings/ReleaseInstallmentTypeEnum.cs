using System.ComponentModel;





namespace ContractOne.Domain.Billings;

/// <summary>
/// How an installment release is made; zero means unset.
/// </summary>
public enum ReleaseInstallmentTypeEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Simples")]
    Simple = 1,

    [Description("Agrupado")]
    Grouped = 2,

    [Description("Parcial")]
    Partial = 3,

    [Description("Não Definido")]
    Null = None,
}
