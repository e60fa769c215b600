namespace ContractOne.DI.Sbo.ApprovationSbo
{
    /// <summary>
    /// The add-on documents an ERP document is made for, read by the approval templates while it
    /// is added; an id left 0 names no document.
    /// </summary>
    public class ApprovationSboParams : IApprovationSboParams
    {
        public int ContractId { get; set; }
        public int MeasurementId { get; set; }
        public int InstallmentId { get; set; }
        public int DownpaymentId { get; set; }
        public int QuotationId { get; set; }
        public int PurchaseOrderId { get; set; }
    }
}
