/*
 * Stores installment records of contract additives: add, update, remove, and a list query by
 * contract additive id.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IInstallmentContractAdditiveRepository
    {
        void Add(InstallmentContractAdditive contractAdditiveLine);
        void Update(InstallmentContractAdditive contractAdditiveLine);
        void Remove(InstallmentContractAdditive contractAdditiveLine);
        List<InstallmentContractAdditive> GetAllInstallmentContractAdditive(int contractAdditiveId);
    }
}
