/*
 * Same create-or-get and line pair as the additive factories, but built around a
 * DisagreementContract. It also builds disagreement lines from a list of contract lines. That step
 * needs the Contract as well as the lines.
 */
using ContractOne.DI.Contracts.Disagreement;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractModifications.Factories
{
    public interface IContractModificationDisagreementService
    {
        DisagreementContract CreateOrGetDisagreementByModificationLine(ContractModification contractModification, Contract contract);
        ContractModificationLine CreateContractModificationLine(DisagreementContract disagreement);
        ContractModificationLine GetContractModificationLine(DisagreementContract disagreement);
        void CreateDisagreementLinesByContractLines(DisagreementContract disagreement, List<ContractLine> lines, Contract contract);
    }
}
