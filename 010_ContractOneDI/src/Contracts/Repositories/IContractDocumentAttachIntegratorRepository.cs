/*
 * Declares one add operation for contract document attach integrator records.
 */
namespace ContractOne.DI.Contracts.Repositories;

public interface IContractDocumentAttachIntegratorRepository
{
    void Add(ContractDocumentAttachIntegrator integrator);
}
