/*
 * Declares warehouse reads: a TableQuery by business place id, active ones by place, and by
 * company source id as a TableQuery or a list. It also declares an existence lookup by warehouse
 * code.
 */
using Obberel.DI;
using Obberel.DI.B1.Warehouses;
using System.Collections.Generic;

namespace ContractOne.DI.Sbo.Repositories
{
    public interface IWarehouseRepository
    {
        TableQuery GetQueryBy(int BPLId, string companyDb);
        TableQuery GetQueryActivesBy(int BPLId, string companyDb);
        TableQuery GetQueryByCompany(string companyDb, int cmpSourceId);
        List<Warehouse> GetByCompany(string companyDb, int cmpSourceId);
        Warehouse ExistWhsCode(string whsCode);
    }
}
