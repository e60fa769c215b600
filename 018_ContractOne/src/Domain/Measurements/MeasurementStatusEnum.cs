/*
 * Measurement life-cycle states with fixed values 0 to 10. IMeasurementRepository reads and
 * filters status as plain ints, so these numbers must not be renumbered. For example, a status
 * list of 2 and 7 stands for PendingApproved and PendingCorrection.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements;

public enum MeasurementStatusEnum
{
    [Description("Não Definido")]
    None = 0,

    [Description("Pendente de Documento")]
    PendingDocument = 1,

    [Description("Pendente de Aprovação")]
    PendingApproved = 2,

    [Description("Reprovado")]
    Disapproved = 3,

    [Description("Aprovado")]
    Approved = 4,

    [Description("Pagamento Provisionado")]
    PaymentProvisioned = 5,

    [Description("Cancelada")]
    Canceled = 6,

    [Description("Pedido de Correção")]
    PendingCorrection = 7,

    [Description("Liberada para Faturamento")]
    BillingAllowed = 8,

    [Description("Pré-medição")]
    PreliminaryMeasurment = 9,

    [Description("Aguardando Liberação")]
    WaitingRelease = 10,
}
