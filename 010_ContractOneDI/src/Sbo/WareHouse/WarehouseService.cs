/*
 * Forwards warehouse lookups by WhsCode to the injected repository and returns the Warehouse it
 * yields.
 */
using ContractOne.DI.Sbo.Repositories;
using Obberel.DI.B1.Warehouses;

namespace ContractOne.DI.Sbo.WareHouse;

public class WarehouseService: IWarehouseService
{
    private readonly IWarehouseRepository _warehouseRepository;

	public WarehouseService(IWarehouseRepository warehouseRepository)
	{
        _warehouseRepository = warehouseRepository;
	}
    /// <summary>
    /// Returns whatever the repository returns, with no checks of its own.
    /// </summary>
    public Warehouse ExistWhsCode(string whsCode)
    {
        return _warehouseRepository.ExistWhsCode(whsCode);
    }

}
