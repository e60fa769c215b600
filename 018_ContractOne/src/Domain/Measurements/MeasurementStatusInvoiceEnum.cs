/*
 * Invoice status of a measurement, with explicit values 0 to 5. It is separate from
 * MeasurementStatusEnum, where the same names carry other numbers: Approved is 2 here and 4 there.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements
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
        Canceled = 4,

        [Description("Fechado")]
        Closed = 5,
    }
}
