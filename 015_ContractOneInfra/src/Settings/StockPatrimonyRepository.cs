/*
 * Returns every stock patrimony record by calling the factory's GetAll with an empty filter list.
 */
using ContractOne.DI.Contracts.Patrimony;
using ContractOne.DI.Factory;

namespace ContractOne.Infra.Settings
{
    public class StockPatrimonyRepository : IStockPatrimonyRepository
    {
        public List<StockPatrimony> GetAll()
        {
            return DBContractOne.GetAll<StockPatrimony>([]);
        }
    }
}
