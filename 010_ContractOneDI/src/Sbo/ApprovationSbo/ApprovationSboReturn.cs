using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Sbo.ApprovationSbo
{
    /// <summary>
    /// Result of an approval check: the statuses the check found and, once the document is added,
    /// its DocEntry.
    /// </summary>
    public class ApprovationSboReturn : IApprovationSboReturn
    {
        public int DocEntry { get; set; }
        public PreInvoiceStatusEnum PreInvoiceStatus { get; set; } = PreInvoiceStatusEnum.None;
        public MeasurementStatusInvoiceEnum MeasurementStatusInvoice { get; set; } = MeasurementStatusInvoiceEnum.None;
    }
}
