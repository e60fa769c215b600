/*
 * Builds the DisagreementContract list for a contract, and reports whether a contract has
 * disagreements pending approval.
 */
using ContractOne.Domain.Contracts;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IDisagreementContractService
    {
        List<DisagreementContract> FillContractProducts(Domain.Contracts.Contract contract);
        bool ExistDisagreementPendingOfAprovation(int contractId);
    }
}
