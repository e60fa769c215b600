/*
 * Declares persistence for undertaking warehouses. There are two project-code queries, one
 * returning view models and one returning entities, along with a key lookup and a full listing.
 */
namespace ContractOne.Domain.Security.Settings.UndertakingWarehouses;

public interface IUndertakingWarehouseRepository
{
    void Add(UndertakingWarehouse undertakingWarehouse);

    void Delete(UndertakingWarehouse undertakingWarehouse);

    void Update(UndertakingWarehouse undertakingWarehouse);

    List<UndertakingWarehouse> GetAll();

    List<UndertakingWarehouseViewModel> GetAllByPrjCode(string prjCode);

    List<UndertakingWarehouse> GetByPrjCode(string prjCode);

    UndertakingWarehouse GetByKey(int key);
}
