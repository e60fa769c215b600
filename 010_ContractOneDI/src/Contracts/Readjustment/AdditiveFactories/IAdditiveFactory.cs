/*
 * Declares the factory that builds contract additives from readjustment contract lines, using the
 * IReadjustmentService passed to each call.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public interface IAdditiveFactory
    {
        /// <summary>
        /// CreateAdditives and AddAdditives share one signature. Both take readjustment lines and a
        /// flag for not copying user fields.
        /// </summary>
        List<ContractAdditive> CreateAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField);
        ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive, ReadjustmentContractLine item);
        List<ContractAdditive> AddAdditives(IReadjustmentService service, IEnumerable<ReadjustmentContractLine> readjustments, bool notCopyUserField);
    }
}
