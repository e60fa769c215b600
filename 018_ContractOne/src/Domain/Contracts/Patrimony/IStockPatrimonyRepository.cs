/*
 * Yes/no check for whether any deposit exists for a warehouse code.
 */
namespace ContractOne.Domain.Contracts.Patrimony;

public interface IStockPatrimonyRepository
{
    bool ExistAnyDeposit(string whscode);
}
