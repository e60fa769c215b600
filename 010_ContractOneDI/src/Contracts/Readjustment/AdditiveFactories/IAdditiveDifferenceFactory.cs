/*
 * Declares the factory that builds difference additives from readjustment additives. Most members
 * take the IReadjustmentService and an IReadjustmentDiffParam that carries item, unit and usage
 * settings. By signature, CreateAdditivesByDiff takes the readjustment additives and returns a new
 * list. Below it, CreateAdditive works per source line and difference value, and
 * CreateAdditiveLine works per unit price.
 */
using ContractOne.DI.Contracts.Additivies;

namespace ContractOne.DI.Contracts.Readjustment.AdditiveFactories
{
    public interface IAdditiveDifferenceFactory
    {
        /// <summary>
        /// Takes the additives produced by a readjustment and returns the difference additives
        /// built from them.
        /// </summary>
        List<ContractAdditive> CreateAdditivesByDiff(IReadjustmentService service,
            List<ContractAdditive> additivesByReadjustment, IReadjustmentDiffParam readjustmentDiffParam);

        ContractAdditive CreateAdditive(IReadjustmentService service,
            ContractAdditiveLine lineSource,
            IReadjustmentDiffParam readjustmentDiffParam, decimal diffValue);


        ContractAdditiveLine CreateAdditiveLine(IReadjustmentService service, ContractAdditive additive,
            ContractAdditiveLine additiveLineSource, decimal priceUnit,
            IReadjustmentDiffParam readjustmentDiffParam);

        /// <summary>
        /// Fills additive line fields from the contract type. The IReadjustmentDiffParam holds
        /// separate customer and provider settings for this choice.
        /// </summary>
        void SetAdditiveLineFieldsByContractType(ContractAdditiveLine additiveLine,
            ContractTypeEnum contractType, IReadjustmentDiffParam readjustmentDiffParam);

        ContractAdditiveLine SetAdditiveLinesByContract(ContractAdditive additive, int contractLineId);

        void CreateInstallments(ContractAdditiveLine line);
    }
}
