/*
 * Lists the ContractCompanySource records linked to one contract id.
 */
using System.Collections.Generic;

namespace ContractOne.Domain.Contracts.ContractCompanySources
{
    public interface IContractCompanySourceRepository
    {
        List<ContractCompanySource> GetByContractId(int contractId);
    }
}
