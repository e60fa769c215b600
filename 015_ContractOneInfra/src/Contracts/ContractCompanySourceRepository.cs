/*
 * Reads the company-source rows of one contract by passing the contract id as the only field/value
 * filter to DBContractOne.GetAll, and returns that list as it comes.
 */
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Contracts;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts
{
    public class ContractCompanySourceRepository : IContractCompanySourceRepository
    {
        public List<ContractOne.DI.Contracts.ContractCompanySource> GetByContractId(int contractId)
        {
            return DBContractOne.GetAll<ContractOne.DI.Contracts.ContractCompanySource>(
                new KeyValuePair<string, object>(ContractOne.DI.Contracts.ContractCompanySource.FieldsName.ContractId, contractId)
            );
        }
    }
}
