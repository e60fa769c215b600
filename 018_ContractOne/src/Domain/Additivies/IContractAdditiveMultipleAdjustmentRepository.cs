/*
 * Declares the single persistence operation that adds a multiple-adjustment additive record.
 */
namespace ContractOne.Domain.Additivies;

public interface IContractAdditiveMultipleAdjustmentRepository
{
    public void AddContractAdditiveMultipleAdjustment(ContractAdditiveMultipleAdjustment contractAdditiveMultipleAdjustment);
}
