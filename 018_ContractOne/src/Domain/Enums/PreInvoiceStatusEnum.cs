/*
 * Approval states of a pre-invoice with Portuguese Description labels; unlike
 * MeasurementStatusInvoiceEnum it has no Canceled state.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums
{

    public enum PreInvoiceStatusEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Pendente")]
        Pending = 1,

        [Description("Aprovado")]
        Approved = 2,

        [Description("Reprovado")]
        Disapproved = 3,
    }
}
