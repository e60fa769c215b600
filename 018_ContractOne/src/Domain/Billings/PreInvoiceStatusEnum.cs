using System.ComponentModel;





namespace ContractOne.Domain.Billings;

/// <summary>
/// Estado das pré faturas de parceiros financiadores.
/// </summary>
public enum PreInvoiceStatusEnum
{
    /// <summary>
    /// Numbers are persisted; zero means no status was set.
    /// </summary>
    [Description("Não Definido")]
    None = 0,

    [Description("Pendente")]
    Pending = 1,

    [Description("Aprovado")]
    Approved = 2,

    [Description("Reprovado")]
    Disapproved = 3,

    [Description("Cancelado")]
    Canceled = 4,

    [Description("Fechado")]
    Closed = 5
}
