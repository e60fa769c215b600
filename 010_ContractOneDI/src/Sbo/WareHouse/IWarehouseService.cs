/*
 * ExistWhsCode returns a Warehouse for the code instead of a bool.
 */
using Obberel.DI.B1.Warehouses;

namespace ContractOne.DI.Sbo.WareHouse
{
    public interface IWarehouseService
    {
        Warehouse ExistWhsCode(string whsCode);
    }
}
