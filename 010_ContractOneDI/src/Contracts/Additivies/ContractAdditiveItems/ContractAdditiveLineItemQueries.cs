/*
 * Loads every amendment line item whose ContractLineId column equals the given id, with a fresh
 * adapter from the factory acting as both the query source and the collection filler.
 */
using Obberel.DI;

namespace ContractOne.DI.Contracts.Additivies.ContractAdditiveItems
{
  public class ContractAdditiveLineItemQueries : IContractAdditiveLineItemQueries
  {
    public List<ContractAdditiveLineItem> GetLineItemsByContractLineId(int additiveLineId)
    {
      ContractAdditiveLineItem itemTableAdapter = Factory.DBContractOne.CreateObject<ContractAdditiveLineItem>();

      var query = new TableQuery(itemTableAdapter, false);
      query.Where.Add(new QueryParam(itemTableAdapter.Collumns[ContractAdditiveLineItem.FieldsName.AdditiveLineId], additiveLineId));

      return itemTableAdapter.FillCollection<ContractAdditiveLineItem>(query);
    }
  }
}
