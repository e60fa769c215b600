using System;

namespace ContractOne.Domain.BusinessOne.PurchaseInvoices
{
    /// <summary>
    /// A purchase down payment of a supplier (the header of the ERP document), with the balance
    /// still open to be drawn.
    /// </summary>
    public class PurchaseInvoiceDownPayments
    {
        public int DocEntry { get; set; }
        public int DocNum { get; set; }
        public string CardCode { get; set; }
        public string CardName { get; set; }
        public DateTime DocDate { get; set; }
        public decimal DocTotal { get; set; }
        public string DocStatus { get; set; }
        public decimal Balance { get; set; }
    }
}
