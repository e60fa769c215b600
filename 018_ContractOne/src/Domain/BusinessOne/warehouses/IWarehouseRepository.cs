using System.Collections.Generic;

namespace ContractOne.Domain.BusinessOne.warehouses
{
    /// <summary>
    /// Reads warehouses, including those not yet linked to an undertaking.
    /// </summary>
    public interface IWarehouseRepository
    {
        warehouse GeyBykey(string key);
        List<warehouse> GetAll();

        public List<warehouse> GetAllNotExistUndertakingWarehouse();
    }
}
