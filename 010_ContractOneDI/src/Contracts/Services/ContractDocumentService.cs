/*
 * Looks up contract documents by contract id or by document type, passing each call straight to
 * the repository given to the constructor.
 */
using System.Collections.Generic;
using Obberel.DI;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Sbo.ServiceLayer.B1Slayer;

namespace ContractOne.DI.Contracts.Services
{
	public class ContractDocumentService: IContractDocumentService
	{
		private readonly IContractDocumentRepository _contractDocumentRepository;

		public ContractDocumentService(IContractDocumentRepository contractDocumentRepository)
		{
			_contractDocumentRepository = contractDocumentRepository;
		}

		public List<ContractDocument> GetByContract(int contractId)
		{
			return _contractDocumentRepository.GetByContract(contractId);
		}

		public List<ContractDocument> GetByTypeDocument(int typeDocumentId)
		{
			return _contractDocumentRepository.GetByTypeDocument(typeDocumentId);
		}
	}
}
