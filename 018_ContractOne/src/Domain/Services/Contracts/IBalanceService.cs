/*
 * A single-call contract that returns the BalanceData for a contract id.
 */
using ContractOne.Domain.Contracts.BalanceDatas;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IBalanceService
    {
        BalanceData GetBalanceData(int contractId);
    }
}
