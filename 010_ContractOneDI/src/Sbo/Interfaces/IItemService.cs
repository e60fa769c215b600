/*
 * Declares item reads: a DataTable by description and group codes, and a decimal price for a
 * partner and item. It also declares a TableQuery filtered by purchase and sale flags, and an
 * existence lookup returning the item.
 */
using Obberel.DI;
using Obberel.DI.B1.Itens;
using System.Data;

namespace ContractOne.DI.Sbo.Interfaces
{
    public interface IItemService
    {        
        DataTable GetItemBy(string description, int materialGroup, int itemGroupCod, string companyDb);
        decimal GetItemPriceByBusinessPartner(string companyDb, string cardCode, string itemCode);
        TableQuery GeTableQueryItem(string companyDb, bool purchaseItem, bool sellItem);
        Obberel.DI.B1.Itens.Item ExistItemCode(string itemCode);
    }
}
