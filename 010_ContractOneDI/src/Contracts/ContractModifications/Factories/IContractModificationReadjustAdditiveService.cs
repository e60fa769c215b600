/*
 * For the readjust additive of a contract modification: create-or-get of the additive, create or
 * fetch of its modification line, and filling the additive with lines from contract lines.
 */
using ContractOne.DI.Contracts.Additivies;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public interface IContractModificationReadjustAdditiveService
    {
        ContractAdditive CreateOrGetReadjustAdditiveByModificationLine(ContractModification contractModification, Contract contract);
        ContractModificationLine CreateContractModificationLine(ContractAdditive additive);
        ContractModificationLine GetContractModificationLine(ContractAdditive additive);
        /// <summary>
        /// Unlike the disagreement counterpart, this takes no Contract, only the additive and the
        /// contract lines.
        /// </summary>
        void CreateAdditiveLinesByContractLines(ContractAdditive contractAdditive, List<ContractLine> lines);
    }
}
