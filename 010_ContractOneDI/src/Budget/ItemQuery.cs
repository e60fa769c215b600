/*
 * Loads Item records from the given company database into a list through FillCollection. The list
 * can be narrowed to items whose name or code contains the search text.
 */
using Obberel.DI;
using Obberel.DI.B1.Itens;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ContractOne.DI.Budget
{
    public class ItemQuery
    {
        public static List<Item> GetItens(string companyDb, string searchValue)
        {
            var table = new Item(companyDb);

            var query = new TableQuery(table);

            // A null or empty search adds no filter and returns every item. Otherwise both
            // Contains conditions share one WhereCollection with Relationship Or, so a match on
            // either name or code qualifies.
            if (!String.IsNullOrEmpty(searchValue))
            {
                var param = new WhereCollection();
                param.Add(new QueryParam(table.Collumns[Item.FieldsName.ItemName], eCondition.Contains, searchValue));
                param.Last().Relationship = eRelationship.Or;
                param.Add(new QueryParam(table.Collumns[Item.FieldsName.ItemCode], eCondition.Contains, searchValue));
                param.Last().Relationship = eRelationship.Or;
                query.Wheres.Add(param);
            }

            return table.FillCollection<Item>(query);
        }
    }
}
