/*
 * Carries an item's code, name and UgpEntry, and reports the item as manual exactly when UgpEntry
 * is -1.
 */
namespace ContractOne.Domain.Sbo.Items;

public class ItemToBillDTO
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public int UgpEntry { get; set; }

    public bool IsManual()
    {
        return UgpEntry == -1;
    }
}
