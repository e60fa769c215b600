/*
 * Reads and writes contract equipment records through the Obberel table-adapter layer. Add, update
 * and delete call the entity's own methods. Each query creates a fresh adapter with
 * DBContractOne.CreateObject, wraps it in a TableQuery, adds where-parameters and fills a typed
 * list. The class also checks that an item exists in a named company database and lists serial
 * numbers for an item, and it keeps no state between calls.
 */
using System.Collections.Generic;
using System.Linq;

using ContractOne.DI.Factory;
using ContractOne.DI.Sbo.SerialNumbers;

using Obberel.DI;
using Obberel.DI.B1.Itens;

using ContractOne.DI.Helpers.AdapterHelper;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Equipments
{
  public class ContractEquipmentRepository : IContractEquipmentRepository
  {
    public void Add(ContractEquipment equipment)
    {
      equipment.Add();
    }

    public void Update(ContractEquipment equipment)
    {
      equipment.Update();
    }

    public List<ContractEquipment> Get(int id)
    {
      // The filter is on ContractId, so this returns every equipment row of that contract rather
      // than one equipment looked up by its own key.
      var contEquipment = DBContractOne.CreateObject<ContractEquipment>();
      var queryEquip = new TableQuery(contEquipment, false);

      queryEquip.Where.Add(new QueryParam(contEquipment.Collumns[ContractEquipment.FieldsName.ContractId], id));

      return contEquipment.FillCollection<ContractEquipment>(queryEquip);
    }

    public List<ContractEquipment> GetAll()
    {
      var contEquipment = DBContractOne.CreateObject<ContractEquipment>();
      var query = new TableQuery(contEquipment, false);

      return contEquipment.FillCollection<ContractEquipment>(query);
    }

    public bool ExistSerialNumber(ContractEquipment equipment)
    {
      // The match is on serial number alone, across every contract. It does not exclude the passed
      // equipment's own row, so an equipment already stored counts as a match for itself.
      var equip = DBContractOne.CreateObject<ContractEquipment>();

      var query = new TableQuery(equip, false);

      query.Where.Add(new QueryParam(equip.Collumns[ContractEquipment.FieldsName.SerialNumber], equipment.SerialNumber));

      var equipmentColl = equip.FillCollection<ContractEquipment>(query);

      return equipmentColl.Any();
    }

    public void Delete(ContractEquipment equipment)
    {
      equipment.Remove();
    }

    public void checkItemExistenceInDatabase(string itemCode, string companyDb)
    {
      // The Item adapter is bound to companyDb instead of the DBContractOne database, so the
      // lookup runs in that company's database. Only UgpEntry is selected, aliased to the int
      // column so rows fit TableAdapterInt. Its value is never read; only whether any row came
      // back matters, and no row raises a localized exception naming the code.
      var item = new Item(companyDb);
      var queryItem = new TableQuery(item, false);
      queryItem.Fields.Add(new TableAdapterField("UgpEntry", "UgpEntry", System.Data.DbType.Int32) { Alias = TableAdapterInt.FieldsName.IntColumn });
      queryItem.Where.Add(new QueryParam(item.Collumns[Item.FieldsName.ItemCode], itemCode));

      var matchingItems = item.FillCollection<TableAdapterInt>(queryItem);
      if (!matchingItems.Any()) throw new System.Exception(LanguageExtension.i18n("Não encontrado item com código [{0}]", itemCode));
    }

    public List<SerialNumbersForItems> GetSerialNumber(string itemCode)
    {
      var serialNumbersForItems = DBContractOne.CreateObject<SerialNumbersForItems>();
      var query = new TableQuery(serialNumbersForItems, false);
      // Rows are restricted to Status 0 and to the given item code, and both comparisons use
      // eCondition.Like.
      query.Where.Add(new QueryParam(serialNumbersForItems.Collumns[SerialNumbersForItems.FieldsName.Status], eCondition.Like, 0));

      query.Where.Add(new QueryParam(serialNumbersForItems.Collumns[SerialNumbersForItems.FieldsName.ItemCode],
       Obberel.DI.eCondition.Like, itemCode));

      return serialNumbersForItems.FillCollection<SerialNumbersForItems>(query);
    }
  }
}
