/*
 * Finds one item by its code and builds the item list query for a contract. The query joins each
 * item's group name and filters by validity and by the sell or purchase flag that the contract
 * type requires.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI;
using Obberel.DI.B1;
using Obberel.DI.B1.Itens;
using Obberel.DI.B1.CenterCosts;

namespace ContractOne.Infra.Sbo;

public class ItemRepository : IItemRepository
{
	public Item ExistItemCode(string itemCode)
	{
		var item = DBContractOne.CreateObject<Item>();
		var mainTbQry = new TableQuery(item, false);
		mainTbQry.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItemCode], itemCode));
		// Returns null when no item has this code.
		return item.FillCollection(mainTbQry).FirstOrDefault();
	}

	public TableQuery GetItemsTableQuery(string companyDb, ContractTypeEnum contractType, bool validItem)
	{
		var item = new Item(companyDb);
		var itemGroup = new ItemGroup(companyDb);
		var mainTbQry = new TableQuery(item);
		var itemGroupTblQry = new TableQuery(itemGroup, false);
		// The group name is addressed by a literal column name, and its description is set before
		// it is added to the selected fields.
		itemGroup.Collumns["ItmsGrpNam"].Description = "Nome Grupo de Itens";
		mainTbQry.Fields.Add(itemGroup.Collumns["ItmsGrpNam"]);
		mainTbQry.Joins.Add(new Join(itemGroupTblQry,
			new WhereCollection
			{
				new(item.Collumns[Item.FieldsName.ItmsGrpCod])
				{
					Value1Column = new QueryParam(itemGroup.Collumns["ItmsGrpCod"])
				}
			})
		{
			// A left join keeps items whose group code matches no group; for those items the group
			// name is NULL.
			RelationShip = eJoinRelationShip.Left
		});
		// When validItem is false, items are listed regardless of validFor.
		if (validItem)
			mainTbQry.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.validFor],
				YesNoClass.ToYesNoString(eYesNo.Yes)));
		// Customer contracts list sellable items; every other contract type lists purchasable
		// items.
		switch (contractType)
		{
			case ContractTypeEnum.Customer:
				mainTbQry.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.SellItem],
					YesNoClass.ToYesNoString(eYesNo.Yes)));
				break;
			default:
				mainTbQry.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.PrchseItem],
					YesNoClass.ToYesNoString(eYesNo.Yes)));
				break;
		}
		return mainTbQry;
	}
}
