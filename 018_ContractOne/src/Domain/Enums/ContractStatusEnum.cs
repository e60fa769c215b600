/*
 * Lists contract lifecycle statuses, with Portuguese display texts in Description attributes. Each
 * value from 0 to 10 is set explicitly, so reordering or inserting members does not change the
 * numbers already in use.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums;

public enum ContractStatusEnum
{
    [Description("Não Definido")]
    None = 0, //Padrão

    [Description("Pendente de Aprovação")]
    PendingApproval = 1,

    [Description("Aprovado")]
    Approved = 2,

    [Description("Reprovado")]
    Disapproved = 3,

    [Description("Ativo")]
    Active = 4,

    [Description("Cancelado")]
    Canceled = 5,

    [Description("Encerrado")]
    Closed = 6,

    [Description("Pagamento Provisionado")]
    PaymentProvisioned = 7,

    [Description("Bloqueado")]
    Blocked = 8,

    [Description("Pendente de Correção")]
    PendingCorrection = 9,

    [Description("Distratado")]
    Disagreement = 10
}
