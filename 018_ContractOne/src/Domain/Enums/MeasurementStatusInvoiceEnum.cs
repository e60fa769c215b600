/*
 * Invoice states of a measurement with Portuguese Description labels; values 0 to 4 run from
 * undefined through pending, approved and rejected to canceled.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums
{

    public enum MeasurementStatusInvoiceEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Pendente")]
        Pending = 1,

        [Description("Aprovado")]
        Approved = 2,

        [Description("Reprovado")]
        Disapproved = 3,

        [Description("Cancelado")]
        Canceled = 4
    }
}
