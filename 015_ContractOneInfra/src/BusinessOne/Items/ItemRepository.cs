/*
 * Reads item master data from OITM. Simple lookups use the base repository's LINQ helpers, while
 * hand-written SQL runs through Query on the connection that the base passes in. Text placed into
 * SQL passes through EscapeSql first. setUnitItem fills the unit names that the mapping ignores by
 * joining OITM to OUOM, and GetByBranchId keeps only items whose group is linked to a branch.
 */
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Mapping;
using System;
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.BusinessOne.Items;
using ContractOne.Infra.BancoDeDados;
using ContractOne.Domain;
using ContractOne.Domain.Extensions;
using static ContractOne.Domain.Extensions.ConvertionsExtensions;

namespace ContractOne.Infra.BusinessOne.Items
{
  public class ItemRepository : BaseRepository<Item>, IItemRepository
  {
    public ItemRepository(IConnectionControl connectionControl) : base(connectionControl)
    {
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside one SQL literal, e.g. O'Neil becomes
    /// O''Neil; null stays null.
    /// </summary>
    private static string EscapeSql(string value)
    {
      return value?.Replace("'", "''");
    }

    public Item GetByItemCode(string itemCode)
    {
      return GetRecordBy(c => c.ItemCode == itemCode);
    }

    public List<Item> GetByItemName(string itemName)
    {
      return GetListBy(c => c.ItemName.Contains(itemName));
    }

    public List<Item> GetAll()
    {
      // The base prefix prevents this call from binding to this method itself.
      return base.GetAll();
    }

    public List<Item> GetActivePurchaseItem()
    {
      // Both PrchseItem and validFor must equal "Y".
      return GetListBy(c => c.PrchseItem == "Y" && c.validFor == "Y").ToList();
    }

    public ItemToBillDTO GetItemToBillDTO(string itemCode)
    {
      // Projects only ItemCode, ItemName and UgpEntry, so only those fields are filled, and
      // FirstOrDefault returns null when the filter matches nothing.
      return Get(db => GetTable<Item>(db).Where(ItemFilter.GetItemByItemCode(itemCode)).Select(c => new ItemToBillDTO()
      {
        ItemCode = c.ItemCode,
        ItemName = c.ItemName,
        UgpEntry = c.UgpEntry
      }).FirstOrDefault());
    }

    public void setUnitItem(Item item)
    {
            Execute(db =>
            {
                var queryPaySale = $@"SELECT T1.[UomCode] AS [Symbol], T1.[UomName] AS [Name]
                           FROM [OITM] AS T0
                           INNER JOIN [OUOM] AS T1 ON T0.[SUoMEntry] = T1.[UomEntry] 
                           WHERE T0.[ItemCode] = '{EscapeSql(item.ItemCode)}'".ToSQLAnsi();

                var queryPayPurchase = $@"SELECT T1.[UomCode] AS [Symbol], T1.[UomName] AS [Name]
                           FROM [OITM] AS T0
                           INNER JOIN [OUOM] AS T1 ON T0.[PUoMEntry] = T1.[UomEntry] 
                           WHERE T0.[ItemCode] = '{EscapeSql(item.ItemCode)}'".ToSQLAnsi();

                // Each query runs only when its UoM entry is set, and the Name it returns is
                // written back onto the passed item.
                if (item.SUoMEntry != null)
                {
                    item.SaleItemUnit = db.Query<Domain.BusinessOne.MeasurementUnits.MeasurementUnit>(queryPaySale).FirstOrDefault().Name;
                }

                if (item.PUoMEntry != null)
                {
                    item.PurchaseItemUnit = db.Query<Domain.BusinessOne.MeasurementUnits.MeasurementUnit>(queryPayPurchase).FirstOrDefault().Name;
                }
            });
    }

    public int GetMaxLeadTimeIn(List<string> itemCodes)
    {
      return Get(db =>
      {
        // Rebinds the parameter to a new list inside the lambda, so the caller's list keeps its
        // unquoted codes; e.g. A and B'C become 'A','B''C'.
        itemCodes = itemCodes.Select(x => "'" + EscapeSql(x) + "'").ToList();
        string conditionInClause = string.Join(",", itemCodes);

        int leadTimeMax = 0;

        var query = (@"SELECT MAX([LeadTime]) AS [LeadTime] FROM OITM WHERE [ItemCode] IN (" + conditionInClause + ")").ToSQLAnsi();

        var item = db.Query<Item>(query).FirstOrDefault();

        // When no row comes back, the method returns 0.
        if (item != null)
        {
          leadTimeMax = item.LeadTime;
        }

        return leadTimeMax;
      });
    }

        public IEnumerable<Item> GetByBranchId(int bplId)
        {
            // bplId is an int, so interpolation inserts only digits; this query uses double-quoted
            // identifiers and is not passed through ToSQLAnsi.
            var query = $@"select 
	                        ""ItemCode""
	                        ,""ItemName""
	                        ,""UgpEntry""
	                        ,""ItmsGrpCod""
	                        ,""OnHand""
                        from ""OITM"" as ""ITEM""
                        INNER JOIN ""IV_C1_BranchItemGroup"" as ""BG"" on ""BG"".""GrpCode"" = ""ITEM"".""ItmsGrpCod""
                        WHERE ""BG"".""BPLId"" = {bplId}";

            return Get(db =>
                db.Query<Item>(query).ToList()
            );
        }



        protected override void DefineMappingScheme(FluentMappingBuilder fluentMappingBuilder)
    {
      string tableName = "OITM";

      fluentMappingBuilder
        .Entity<Item>()
        .HasTableName(tableName)
        .HasPrimaryKey(x => x.ItemCode)
        
        .Ignore(x => x.SaleItemUnit)
        .Ignore(x => x.PurchaseItemUnit)
        .Ignore(x => x.ItemUnit);
    }
  }
}
