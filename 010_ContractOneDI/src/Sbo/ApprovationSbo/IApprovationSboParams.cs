/*
 * Settable int ids for contract, measurement, installment, down payment, quotation and purchase
 * order. The explicit public modifiers on interface members need C# 8 or later.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Sbo.ApprovationSbo
{
    public interface IApprovationSboParams
    {

        public int ContractId { get; set; }
        public int MeasurementId { get; set; }
        public int InstallmentId { get; set; }
        public int DownpaymentId { get; set; }

        public int QuotationId { get; set; }
        public int PurchaseOrderId { get; set; }        
    }

}
