/*
 * Holds item master data, including purchase, sales and inventory flags and unit-of-measure
 * fields. IsManual reports whether UgpEntry holds -1.
 */
namespace ContractOne.Domain.BusinessOne.Items
{
    public class Item
    {
        public string ItemName { get; set; }
        public string ItemCode { get; set; }
        public int UgpEntry { get; set; }
        public short? ItmsGrpCod { get; set; }
        public string PrchseItem { get; set; }
        public string SellItem { get; set; }
        public string InvntItem { get; set; }
        /// <summary>
        /// OnHand is an int, so it cannot carry a fractional quantity.
        /// </summary>
        public int OnHand { get; set; }
        public string BuyUnitMsr { get; set; }
        public string SUoMEntry { get; set; }

        public string PUoMEntry { get; set; }

        public int LeadTime { get; set; }
        public string SaleItemUnit { get; set; }
        public string PurchaseItemUnit { get; set; }
        public string ItemUnit { get; set; }
        public string SalUnitMsr { get; set; }
        public string validFor { get; set; }
        public string DfltWH { get; set; }

        public bool IsManual()
        {
            // Only the exact value -1 counts. Zero, other negatives and positive entries all
            // return false.
            return this.UgpEntry == -1;
        }
    }
}
