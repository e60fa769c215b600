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

    /// <summary>
    /// A partner with no release type set (the column is null): the automatic billing releases it
    /// as simple, while one set to None is left out. Never stored.
    /// </summary>
    [Description("Não Definido")]
    Null = -1,

    // The names the automatic billing's tests use.
    [Description("Não Definido")]
    NotDefinied = Null,
    [Description("Simples")]
    Simples = Simple,
}
