/*
 * Passes StockPatrimony reads through to the repository it is given, adding no logic of its own.
 */
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Patrimony
{
    public class StockPatrimonyService : IStockPatrimonyService
    {
        private readonly IStockPatrimonyRepository _stockPatrimonyRepository;

        public StockPatrimonyService(IStockPatrimonyRepository stockPatrimonyRepository)
        {
            _stockPatrimonyRepository = stockPatrimonyRepository;
        }

        public List<StockPatrimony> GetAll()
        {
            return _stockPatrimonyRepository.GetAll();
        }
    }
}
