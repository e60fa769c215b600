/*
 * Holds one purchase row: item code, last price, optional document date, payment group number and
 * name, document entry and unit of measure.
 */
using System;

namespace ContractOne.DI.Helpers.PurchaserOrders
{
    public class PurchaseData
    {
        public string ItemCode { get; set; }
        public decimal LastPrice { get; set; }
        public DateTime? DocDate { get; set; }
        public short GroupNum { get; set; }
        public int DocEntry { get; set; }
        public string PymntGroup { get; set; }
        public string MeasureUnit { get; set; }

    }
}
