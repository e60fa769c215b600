/*
 * Service counterpart with the same single query: company sources by contract id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractCompanySources
{
    public interface IContractCompanySourceService
    {
        List<ContractCompanySource> GetByContractId(int contractId);
    }
}
