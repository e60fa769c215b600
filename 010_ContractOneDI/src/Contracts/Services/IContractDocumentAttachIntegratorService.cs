/*
 * Declares one add operation for contract document attach integrator records.
 */
namespace ContractOne.DI.Contracts.Services;

public interface IContractDocumentAttachIntegratorService
{
    void Add(ContractDocumentAttachIntegrator integrator);
}
