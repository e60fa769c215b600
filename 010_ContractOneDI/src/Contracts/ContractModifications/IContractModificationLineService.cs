/*
 * Service layer with exactly the same seven members as IContractModificationLineRepository, so
 * callers can swap between them without changing signatures.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public interface IContractModificationLineService
    {
        ContractModificationLine GetById(int id);
        ContractModificationLine GetByDocIdAndPlace(int docId, EContractModificationPlace modificationPlace);
        List<ContractModificationLine> GetByModificationId(int contractModificationId);
        /// <summary>
        /// Returns view models rather than ContractModificationLine entities, so the result cannot
        /// be passed straight to Update or Remove.
        /// </summary>
        List<ContractModificationLineViewModel> GetModificationLineViewModelsByModificationId(int contractModificationId);
        void Add(ContractModificationLine contractModificationLine);
        void Update(ContractModificationLine contractModificationLine);
        void Remove(ContractModificationLine contractModificationLine);
    }
}
