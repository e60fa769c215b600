/*
 * Warehouse lookups by string key, as a full list, or as a filtered list, all returning the
 * warehouse type.
 */
using ContractOne.Domain.BusinessOne.warehouses;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Warehouses
{
    public interface IWarehouseService
    {
        warehouse GeyBykey(string key);
        List<warehouse> GetAll();
        List<warehouse> GetAllNotExistUndertakingWarehouse();
    }
}
