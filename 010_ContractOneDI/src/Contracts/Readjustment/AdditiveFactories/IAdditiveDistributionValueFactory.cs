/*
 * Declares the factory that turns distribution value readjustments into contract additives.
 * Readjustments are grouped first by contract and then by contract line, each group keyed by an
 * int id. CreateAdditive works per contract, CreateAdditiveLine per line from a base item, and
 * CreateDistributionValues attaches one AdditiveLineDistributionValue per readjustment item.
 */
using ContractOne.DI.Contracts.Additivies;
using ContractOne.DI.Contracts.ContractLineDistributionValues.Readjustment;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public interface IAdditiveDistributionValueFactory
    {
        List<ContractAdditive> CreateAdditives(List<DistributionValueReadjustment> readjustments);
        /// <summary>
        /// Returns nothing and receives the target additives list together with the readjustments
        /// grouped by contract id.
        /// </summary>
        void CrateAdditives(List<ContractAdditive> additives, IEnumerable<IGrouping<int, DistributionValueReadjustment>> groupsByContract);
        ContractAdditive CreateAdditive(int contractId);
        /// <summary>
        /// Receives readjustments grouped by contract line id for one additive.
        /// </summary>
        void CreateAdditiveLines(ContractAdditive additive, IEnumerable<IGrouping<int, DistributionValueReadjustment>> groupsByContractLine);
        ContractAdditiveLine CreateAdditiveLine(ContractAdditive additive, DistributionValueReadjustment itemBase);
        void CreateDistributionValues(ContractAdditiveLine additiveLine, List<DistributionValueReadjustment> itemsByContractLine);
        Additivies.AdditiveLineDistributionValues.AdditiveLineDistributionValue CreateAdditiveLineDistributionValue(DistributionValueReadjustment item);
        /// <summary>
        /// Has the same signature as IReadjustmentService.CalcReadJustmentApplied, with the new
        /// value first and the old value second.
        /// </summary>
        decimal CalcReadJustmentApplied(decimal newValue, decimal oldValue);
    }
}
