/*
 * Stores a ContractDocumentAttachIntegrator by calling the entity's own Add, with no other step.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.Infra.Contracts
{
    public class ContractDocumentAttachIntegratorRepository : IContractDocumentAttachIntegratorRepository
    {
        public void Add(ContractDocumentAttachIntegrator integrator)
        {
            integrator.Add();
        }
    }
}
