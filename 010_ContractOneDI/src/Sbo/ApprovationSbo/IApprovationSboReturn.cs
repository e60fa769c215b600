/*
 * Declares an approval result: a document entry plus a pre-invoice status and a measurement
 * invoice status, all settable.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Sbo.ApprovationSbo
{
    public interface IApprovationSboReturn
    {
        public int DocEntry { get; set; }
        public PreInvoiceStatusEnum PreInvoiceStatus { get; set; }
        public MeasurementStatusInvoiceEnum MeasurementStatusInvoice { get; set; }
    }
}
