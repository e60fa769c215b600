/*
 * Thin layer between callers and the contract modification line repository. Reads go straight to
 * the repository. Add and Update first call the line's Validate, so a line missing its
 * modification, place or document throws before the repository is called. Remove hands the line
 * over without any check.
 */
using ContractOne.DI.Contracts.ContractModifications.ViewModels;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public class ContractModificationLineService : IContractModificationLineService
    {
        readonly IContractModificationLineRepository _contractModificationLineRepository;
        /// <summary>
        /// The repository is supplied by the caller and every method delegates to it.
        /// </summary>
        public ContractModificationLineService(IContractModificationLineRepository contractModificationLineRepository)
        {
            _contractModificationLineRepository = contractModificationLineRepository;
        }

        public ContractModificationLine GetById(int id)
        {
            return _contractModificationLineRepository.GetById(id);
        }

        public ContractModificationLine GetByDocIdAndPlace(int docId, EContractModificationPlace modificationPlace)
        {
            return _contractModificationLineRepository.GetByDocIdAndPlace(docId, modificationPlace);
        }

        public List<ContractModificationLine> GetByModificationId(int contractModificationId)
        {
            return _contractModificationLineRepository.GetByModificationId(contractModificationId);
        }

        public List<ContractModificationLineViewModel> GetModificationLineViewModelsByModificationId(int contractModificationId)
        {
            return _contractModificationLineRepository.GetModificationLineViewModelsByModificationId(contractModificationId);
        }

        public void Add(ContractModificationLine contractModificationLine)
        {
            // Validate throws on the first missing key, so a failing line never reaches the
            // repository call below.
            contractModificationLine.Validate();
            _contractModificationLineRepository.Add(contractModificationLine);
        }

        public void Update(ContractModificationLine contractModificationLine)
        {
            // Same guard as Add: the line must still have its modification, place and document
            // after the change.
            contractModificationLine.Validate();
            _contractModificationLineRepository.Update(contractModificationLine);
        }

        public void Remove(ContractModificationLine contractModificationLine)
        {
            // No validation here, so a line is passed on whatever its keys hold.
            _contractModificationLineRepository.Remove(contractModificationLine);
        }
    }
}
