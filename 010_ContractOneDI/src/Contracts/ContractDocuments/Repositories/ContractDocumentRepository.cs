/*
 * Stores and loads contract documents. Reads go through DBContractOne, while Add, Update and
 * Remove call the document's own methods. Every write except Remove leaves the record marked
 * Unchanged afterwards.
 */
using System.Collections.Generic;
using ContractOne.DI.Factory;
using Obberel.DI;

namespace ContractOne.DI.Contracts.ContractDocuments.Repositories
{
    public class ContractDocumentRepository : IContractDocumentRepository
    {
        public List<ContractDocument> GetAll()
        {
            return DBContractOne.GetAll<ContractDocument>();
        }

        public ContractDocument Get(int contractDocumentId)
        {
            return DBContractOne.GetByKey<ContractDocument>(contractDocumentId, "documento");
        }

        /// <summary>
        /// Saves the document through the bulk line-save path as a one-element list, not through
        /// the document's own Add, and then marks it Unchanged.
        /// </summary>
        public void AddDocumentFromDraft(ContractDocument contractDocument)
        {
            DBContractOne.SaveLines<ContractDocument>(new List<ContractDocument>() { contractDocument });
            contractDocument.StateRecord = eState.Unchanged;
        }

        public void Add(ContractDocument contractDocument)
        {
            contractDocument.Add();
            contractDocument.StateRecord = eState.Unchanged;
        }

        public void Update(ContractDocument contractDocument)
        {
            contractDocument.Update();
            contractDocument.StateRecord = eState.Unchanged;
        }

        /// <summary>
        /// The state is set to Removed before Remove runs, the reverse of Add and Update, which
        /// reset the state after their call.
        /// </summary>
        public void Remove(ContractDocument contractDocument)
        {
            contractDocument.StateRecord = eState.Removed;
            contractDocument.Remove();
        }
    }
}
