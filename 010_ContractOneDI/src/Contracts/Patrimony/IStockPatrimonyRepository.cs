/*
 * Declares a single read that returns all stock patrimony records as a list.
 */
namespace ContractOne.DI.Contracts.Patrimony
{
    public interface IStockPatrimonyRepository
    {
        List<StockPatrimony> GetAll();
    }
}
