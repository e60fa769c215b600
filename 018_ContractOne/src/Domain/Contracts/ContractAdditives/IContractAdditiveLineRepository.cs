/*
 * Stores lines of contract additives: add, update, remove, list by additive id, and list by
 * contract id limited to one ContractStatusEnum value passed as additiveStatus.
 */
using ContractOne.Domain.Enums;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveLineRepository
    {
        void Add(ContractAdditiveLine contractAdditiveLine);
        void Update(ContractAdditiveLine contractAdditiveLine);
        void Remove(ContractAdditiveLine contractAdditiveLine);
        List<ContractAdditiveLine> GetAllContractAdditiveLines(int contractAdditiveId);
        List<ContractAdditiveLine> GetAdditiveLinesByContract(int contractId, ContractStatusEnum additiveStatus);
    }
}
