/*
 * Persists a link between a document attachment and the signature provider: it validates the link,
 * adds it through the repository, then resets its state to None so it counts as saved.
 */
using ContractOne.DI.Contracts.Repositories;

using Obberel.DI;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.ServiceLayer.B1Slayer;
using B1SLayer;

namespace ContractOne.DI.Contracts.Services
{
	public class ContractDocumentAttachIntegratorService : IContractDocumentAttachIntegratorService
	{
		private IContractDocumentAttachIntegratorRepository _attachIntegratorRepository;

		public ContractDocumentAttachIntegratorService(IContractDocumentAttachIntegratorRepository attachIntegratorRepository)
		{
			_attachIntegratorRepository = attachIntegratorRepository;
		}

        public void Add(ContractDocumentAttachIntegrator integrator)
        {
            // Validation runs first, so an invalid integrator throws before anything is written.
            integrator.Validate();

            _attachIntegratorRepository.Add(integrator);
            integrator.StateRecord = Obberel.DI.eState.None;

        }
	}
}
