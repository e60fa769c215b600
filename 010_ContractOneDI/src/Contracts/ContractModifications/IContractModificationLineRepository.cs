/*
 * Persistence for ContractModificationLine. Lines are read by id, by document id and place, or all
 * at once for one modification, either as entities or as view models. Lines are added, updated and
 * removed one at a time.
 */
using System.Collections.Generic;
using ContractOne.DI.Contracts.ContractModifications.ViewModels;

namespace ContractOne.DI.Contracts.ContractModifications
{
    public interface IContractModificationLineRepository
    {
        ContractModificationLine GetById(int id);
        /// <summary>
        /// The id alone is not the lookup key here; the EContractModificationPlace says which kind
        /// of document the id belongs to.
        /// </summary>
        ContractModificationLine GetByDocIdAndPlace(int docId, EContractModificationPlace modificationPlace);
        List<ContractModificationLine> GetByModificationId(int contractModificationId);
        List<ContractModificationLineViewModel> GetModificationLineViewModelsByModificationId(int contractModificationId);
        void Add(ContractModificationLine contractModificationLine);
        void Update(ContractModificationLine contractModificationLine);
        void Remove(ContractModificationLine contractModificationLine);
    }
}
