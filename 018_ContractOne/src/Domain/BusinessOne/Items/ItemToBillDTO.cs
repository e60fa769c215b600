/*
 * Reduced item view with code, name and UgpEntry. IsManual is true only when UgpEntry is -1.
 */
namespace ContractOne.Domain.BusinessOne.Items
{
    public class ItemToBillDTO
    {
        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public int UgpEntry { get; set; }

        public bool IsManual()
        {
            return this.UgpEntry == -1;
        }
    }
}
