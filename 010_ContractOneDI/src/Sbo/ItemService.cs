/*
 * Builds item queries against a company database: a filtered item search returned as a DataTable,
 * a price lookup through a business partner's price list, and an unexecuted item query for callers
 * to run. Checks for an existing item code go to an injected IItemRepository, which only the
 * second constructor sets.
 */
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.Projects;
using System.Data;
namespace ContractOne.DI.Sbo
{
    public class ItemService : Interfaces.IItemService
    {
        private IItemRepository _itemRepository;
        public ItemService()
        {

        }
        public ItemService(IItemRepository itemRepository)
        {
            _itemRepository = itemRepository;
        }

        /// <summary>
        /// Selects item code, name, group name, material group description and item class. Items T0
        /// are left-joined to item groups T1 and material groups T2, so items lacking a group still
        /// appear, with empty group columns.
        /// </summary>
        public DataTable GetItemBy(string description, int materialGroup, int itemGroupCod, string companyDb)
        {
            #region Query


            var item = new Item(companyDb);
            var itemQuery = new TableQuery(item, false, "T0");

            var itemGroup = new ItemGroup(companyDb);
            var itemGroupQuery = new TableQuery(itemGroup, false, "T1");

            var itemMaterialGroup = new ItemMaterialGroup(companyDb);
            var itemMaterialGroupQuey = new TableQuery(itemMaterialGroup, false, "T2");

            itemQuery.Fields.Add(item.Collumns[Item.FieldsName.ItemCode]);
            itemQuery.Fields.Add(item.Collumns[Item.FieldsName.ItemName]);
            itemQuery.Fields.Add(itemGroup.Collumns["ItmsGrpNam"]);
            itemQuery.Fields.Add(itemMaterialGroup.Collumns[ItemMaterialGroup.FieldsName.Descrip]);
            itemQuery.Fields.Add(item.Collumns[Item.FieldsName.ItemClass]);

            itemQuery.Joins.Add(new Join(itemGroupQuery, new WhereCollection(new QueryParam(item.Collumns[Item.FieldsName.ItmsGrpCod])
            {
                Value1Column = new QueryParam(itemGroup.Collumns["ItmsGrpCod"])
            })));

            itemQuery.Joins.Add(new Join(itemMaterialGroupQuey, new WhereCollection(new QueryParam(item.Collumns[Item.FieldsName.MatGrp])
            {
                Value1Column = new QueryParam(itemMaterialGroup.Collumns[ItemMaterialGroup.FieldsName.AbsEntry])
            })));

            // Applies only to joins already added; a join added after this line would not be
            // switched to a left join.
            itemQuery.Joins.ForEach(c => c.RelationShip = eJoinRelationShip.LeftJoin);

            if (!string.IsNullOrEmpty(description))
            {
                // The description is passed as given, so any wildcard characters must be supplied
                // by the caller.
                // The two text conditions form one group joined with OR, so the group filters
                // below apply to either match.
                itemQuery.Wheres.Add(new WhereCollection
                {
                    new QueryParam(item.Collumns[Item.FieldsName.ItemCode], eCondition.Like, description),
                    new QueryParam(item.Collumns[Item.FieldsName.ItemName], eCondition.Like, description) { Relationship = eRelationship.Or }
                });
            }

            // Zero means no filter for either group. Example: itemGroupCod 0 and materialGroup 5
            // add only the condition MatGrp = 5.
            if (itemGroupCod != 0)
                itemQuery.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItmsGrpCod], itemGroupCod));

            if (materialGroup != 0)
                itemQuery.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.MatGrp], materialGroup));


            #endregion

            return item.GetData(itemQuery);
        }

        /// <summary>
        /// Matches the price row whose PriceList equals the partner's ListNum, filtered by item
        /// code and card code, and returns the first row's Price. With no match it returns 0, which
        /// callers cannot tell apart from a stored zero price.
        /// </summary>
        public decimal GetItemPriceByBusinessPartner(string companyDb, string cardCode, string itemCode)
        {
            #region Query

            var itemPrice = new ItemPrice(companyDb);
            var businessPartner = new Obberel.DI.B1.BusinessPartners.BusinessPartner(companyDb);

            var itemPriceQuery = new TableQuery(itemPrice, true, "T0");
            var businessPartnerQuery = new TableQuery(businessPartner, false, "T1");

            var join = new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.PriceList]);
            join.Value1Column = new QueryParam(businessPartner.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.ListNum]);

            itemPriceQuery.Joins.Add(new Join(businessPartnerQuery, new WhereCollection(join)));

            itemPriceQuery.Where.Add(new QueryParam(itemPrice.Collumns[ItemPrice.FieldsName.ItemCode], itemCode));
            itemPriceQuery.Where.Add(new QueryParam(businessPartner.Collumns[Obberel.DI.B1.BusinessPartners.BusinessPartner.FieldsName.CardCode], cardCode));

            #endregion

            return itemPrice.FillCollection<ItemPrice>(itemPriceQuery).FirstOrDefault()?.Price ?? 0;
        }

        /// <summary>
        /// Returns the query without running it. validFor = Y is always required, and each true
        /// flag adds its own Y condition. Passing both flags true adds both conditions; passing
        /// both false leaves only validFor.
        /// </summary>
        public TableQuery GeTableQueryItem(string companyDb, bool purchaseItem, bool sellItem)
        {
            var itemQuery = new Item(companyDb);
            var tableQuery = new TableQuery(itemQuery, false);

            tableQuery.Where.Add(new QueryParam(itemQuery.Collumns[Item.FieldsName.validFor], eYesNo.yYes.ToYesNoString()));

            if (purchaseItem)
                tableQuery.Where.Add(new QueryParam(itemQuery.Collumns[Item.FieldsName.PrchseItem], "Y"));

            if (sellItem)
                tableQuery.Where.Add(new QueryParam(itemQuery.Collumns[Item.FieldsName.SellItem], "Y"));

            return tableQuery;
        }

        /// <summary>
        /// An instance built with the parameterless constructor has _itemRepository null, so this
        /// call would then throw NullReferenceException.
        /// </summary>
        public Item ExistItemCode(string itemCode)
        {
            return _itemRepository.ExistItemCode(itemCode);
        }
    }
}
