/*
 * Builds additive lines from contract lines, either in bulk for an additive or one line at a time,
 * returning that line to the caller.
 */
namespace ContractOne.DI.Contracts.Additivies {
    public interface IContractAdditiveLineService {
        void AddAdditiveLinesByContractLines(ContractAdditive additive);
        ContractAdditiveLine CreateAdditiveLinesByContractLine(ContractAdditive additive, ContractLine contractLine);
    }
}
