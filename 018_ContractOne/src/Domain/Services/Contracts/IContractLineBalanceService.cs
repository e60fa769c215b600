/*
 * Appends balance records for a contract line, for an additive line paired with its contract line,
 * or for a disagreement contract line.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Contracts.ContractAdditives;
using ContractOne.Domain.Contracts.ContractLines.ContractLineBalances;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractLineBalanceService
    {
        void Append(ContractAdditiveLine line, ContractLine contractLine);
        void AppendDisagreementContract(DisagreementContractLine disagreementContractLine);
        void Append(ContractLine line);
    }
}
