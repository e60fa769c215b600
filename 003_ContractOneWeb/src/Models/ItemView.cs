/*
 * Flattens a domain item into a response view. It copies the codes, names, units, group and stock,
 * and turns the purchase, sale and inventory flags from text into booleans.
 */
using ContractOne.Domain.BusinessOne.Items;

namespace ContractOne.Web.Models
{
    public class ItemView
    {
        public ItemView(Item item)
        {
            ItemCode = item.ItemCode;
            ItemName = item.ItemName;
            BuyUnitMsr = item.BuyUnitMsr;
            SalUnitMsr = item.SalUnitMsr;
            OnHand = item.OnHand;
            ItmsGrpCod = item.ItmsGrpCod;
            PrchseItem = YesNoToBool(item.PrchseItem);
            SellItem = YesNoToBool(item.SellItem);
            InvntItem = YesNoToBool(item.InvntItem);
        }

        /// <summary>
        /// Null or empty text gives false, and only an exact "Y" gives true. So "y", "N" or "Yes"
        /// all give false.
        /// </summary>
        private bool YesNoToBool(string prchseItem)
        {
            if (string.IsNullOrEmpty(prchseItem))
            {
                return false;
            }
            return prchseItem == "Y";
        }

        public string? ItemCode { get; set; }
        public string? ItemName { get; set; }
        public short? ItmsGrpCod { get; set; }
        public bool PrchseItem { get; set; }
        public bool SellItem { get; set; }
        public bool InvntItem { get; set; }
        public int OnHand { get; set; }
        public string? BuyUnitMsr { get; set; }
        public string? SalUnitMsr { get; set; }
    }
}
