using System.ComponentModel;

namespace ContractOne.Domain.Additivies;

/// <summary>
/// Enum que define o tipo de aditivo.
/// </summary>
public enum ContractAdditiveTypeEnum
{
    /// <summary>
    /// Zero is the default value of an unset additive type.
    /// </summary>
    [Description("Não Definido")]
    None = 0,

    [Description("Data de Conclusão")]
    DateConclusion = 1,

    [Description("Reajuste de Serviço")]
    Readjust = 2,

    [Description("Serviço")]
    Service = 3,

    [Description("Aditivo de Reativação")]
    ReactivationAdditive = 4,

    [Description("Múltiplos Ajustes")]
    MultipleAdjustments = 5,

    /// <summary>
    /// Stored values are fixed numbers; renumbering would change the meaning of persisted rows.
    /// </summary>
    [Description("Alteração de Parceiro de Negócio")]
    BusinessPartnerChange = 6
}

/// <summary>
/// Enum que define o tipo de aditivo.
/// </summary>
public enum ContractAdditiveReadjustTypeEnum
{
    /// <summary>
    /// Readjust subtype, used alongside ContractAdditiveTypeEnum.Readjust.
    /// </summary>
    [Description("Não Definido")]
    None = 0,

    [Description("Preço Garantido")]
    PriceGuarantee = 1,
}

/// <summary>
/// Enum que define o tipo de processamento do aditivo.
/// </summary>
public enum ContractAdditiveProcessEnum
{
    /// <summary>
    /// Zero means no processing kind was chosen.
    /// </summary>
    [Description("Não Definido")]
    None = 0,

    [Description("Reajuste de Contrato")]
    ContractReadjustment = 1,

    [Description("Aditivo de Diferença")]
    AdditiveDifference = 2,

    /// <summary>
    /// Values are persisted as numbers, so new members must take new numbers.
    /// </summary>
    [Description("Reajuste de Distribuição de Valores")]
    DistributionValueReadjustment = 3,
}
