/*
 * Service counterpart of IStockPatrimonyRepository, offering only the read of all stock patrimony
 * records.
 */
namespace ContractOne.DI.Contracts.Patrimony;

public interface IStockPatrimonyService
{
    List<StockPatrimony> GetAll();
}
