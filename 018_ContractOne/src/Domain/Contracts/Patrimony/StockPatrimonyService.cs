/*
 * Passes the warehouse-code existence check straight to the stock patrimony repository and adds no
 * logic of its own.
 */
namespace ContractOne.Domain.Contracts.Patrimony
{
	public class StockPatrimonyService : IStockPatrimonyService
	{
		private readonly IStockPatrimonyRepository _stockPatrimonyRepository;

		public StockPatrimonyService(IStockPatrimonyRepository stockPatrimonyRepository)
		{
			_stockPatrimonyRepository = stockPatrimonyRepository;
		}
		
		public bool ExistAnyDeposit(string whscode)
		{
			return _stockPatrimonyRepository.ExistAnyDeposit(whscode);
		}
	}
}
