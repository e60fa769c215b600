/*
 * Contract update hook: a single call that takes only the contract's id.
 */
namespace ContractOne.DI.Contracts.Additivies
{
    public interface IContractAdditiveLine {
        void UpdateContract(int contractId);
    }
}
