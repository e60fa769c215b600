/*
 * A single-call contract that builds the ContractProduct list for a given contract.
 */
using ContractOne.Domain.Contracts.ContractProducts;
using System.Collections.Generic;

namespace ContractOne.Domain.Services.Contracts
{
    public interface IContractProductService
    {
        List<ContractProduct> FillContractProducts(Domain.Contracts.Contract contract);
    }
}
