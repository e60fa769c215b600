/*
 * Service mirror of the deposit check by warehouse code.
 */
namespace ContractOne.Domain.Contracts.Patrimony;

public interface IStockPatrimonyService
{
    bool ExistAnyDeposit(string whscode);
}
