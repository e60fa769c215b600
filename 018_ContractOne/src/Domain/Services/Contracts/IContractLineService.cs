/*
 * Contract-line operations: lookup and update by id, predicates for billing and disagreement
 * state, a quantity balance, and a sum of lines per contract. The line type is written fully
 * qualified as Domain.Contracts.ContractLines.ContractLine.
 */
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;
using ContractOne.Domain.Exeptions;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractLineService
    {
        Domain.Contracts.ContractLines.ContractLine GetContractLineById(int id);

        bool IsBillingByCalculation(Domain.Contracts.ContractLines.ContractLine contractLine);

        bool IsDisagreementTotalOrConclusion(Domain.Contracts.ContractLines.ContractLine contractLine);

        bool IsDisagreementParcialOrNone(Domain.Contracts.ContractLines.ContractLine contractLine);

        void Update(Domain.Contracts.ContractLines.ContractLine contractLine);

        /// <summary>
        /// Both the id and the result are nullable, so callers must handle a null balance.
        /// </summary>
        decimal? GetContractLineQuantityBalance(int? contractLineId);

        decimal GetContractLinesSum(int contractId);
    }
}
