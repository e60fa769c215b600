/*
 * Stores multiple-adjustment records of contract additives. Despite its GetAll prefix, the query
 * returns a single ContractAdditiveMultipleAdjustment for an additive id, not a list.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public interface IContractAdditiveMultipleAdjustmentRepository
    {
        void Add(ContractAdditiveMultipleAdjustment contractAdditiveApportionment);
        void Update(ContractAdditiveMultipleAdjustment contractAdditiveApportionment);
        void Remove(ContractAdditiveMultipleAdjustment contractAdditiveApportionment);
        ContractAdditiveMultipleAdjustment GetAllContractAdditiveMultipleAdjustment(int ContractAdditiveId);
    }
}
