/*
 * Reads one contract line distribution value by id.
 */
namespace ContractOne.DI.Contracts.ContractLineDistributionValues
{
    public interface IContractLineDistributionValueRepository
    {
        #region METHODS
        ContractLineDistributionValue GetContractLineDistributionValue(int id);
        #endregion
    }
}
