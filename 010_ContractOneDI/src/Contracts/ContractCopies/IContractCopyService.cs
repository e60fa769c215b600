/*
 * Creates a contract from copy parameters.
 */
namespace ContractOne.DI.Contracts.ContractCopies
{
    public interface IContractCopyService
    {
        #region METHODS
        Contract CreateContractBy(ContractCopyParam copyParam);
        #endregion
    }
}
