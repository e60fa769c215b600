/*
 * Adds apportionments for one additive line, given the line and its additive.
 */
namespace ContractOne.DI.Contracts.Additivies {
    public interface IContractAdditiveApportionmentService {
        void AddAdditiveApportionments(ContractAdditive additive, ContractAdditiveLine additiveLine);
    }
}
