/*
 * Carries one supplier's entered answer for a quotation line; QuotationSupplierLine matches it on
 * CardCode, ItemCode, DocEntry, LineNum and ObjType and copies its values.
 */
namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationSupplierLineParam
    {
        public string ItemCode { get; set; }
        public string CardCode { get; set; }
        public decimal PriceUnit { get; set; }
        public decimal Quantity { get; set; }
        public string Comments { get; set; }
        public bool Accept { get; set; }
        public int DocEntry { get; set; }
        public int LineNum { get; set; }
        public int ObjType { get; set; }
    }
}
