/*
 * Loads the warehouses of one company database whose BPLid field equals the given branch id.
 */
using Obberel.DI;
using Obberel.DI.B1.Warehouses;
using Obberel.Framework;
using System.Collections.Generic;

namespace ContractOne.DI.Helpers.Warehouses
{
    public class WarehouseHelper
    {
        public List<Warehouse> GetBy(int BPLId, string companyDb)
        {
            var tbl = new Warehouse(companyDb);

            var query = new TableQuery(tbl, false);
            // The query has only this one equality filter, so every warehouse with that BPLid is
            // returned.
            query.Where.Add(new QueryParam(tbl.Collumns[Warehouse.FieldsName.BPLid],BPLId));

            return tbl.FillCollection<Warehouse>(query);
     
        }
    }
}
