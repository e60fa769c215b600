using System.ComponentModel;





namespace ContractOne.Domain.Billings;

/// <summary>
/// Enum que define os status do faturamento.
/// </summary>
public enum BillingStatusEnum
{
    /// <summary>
    /// Não definido.
    /// </summary>
    [Description("Não Definido")]
    None = 0,

    /// <summary>
    /// Aguardando faturamento.
    /// </summary>
    [Description("Aguardando Faturamento")]
    WaitingBilling = 1,

    /// <summary>
    /// Faturamento provisionado.
    /// </summary>
    [Description("Pagamento Provisionado")]
    PaymentProvisioned = 5,

    /// <summary>
    /// Faturamento cancelado.
    /// </summary>
    [Description("Cancelado")]
    Canceled = 6,
}

/// <summary>
/// Enum que define os status do faturamento negativo garantidor.
/// </summary>
public enum GuaranteedNegativeStatusEnum
{
    /// <summary>
    /// Não definido.
    /// </summary>
    [Description("Não Definido")]
    None = 0,

    /// <summary>
    /// Aguardando liberação de informativo.
    /// </summary>
    [Description("Aguardando Liberação de Informativo")]
    WaitingAllowSalesOrder = 1,

    /// <summary>
    /// Informativo de venda permitido.
    /// </summary>
    [Description("Inf. de Venda Liberado")]
    SalesOrderAllowed = 2
}
