/*
 * Queries and persists contract documents. The reads filter by contract id, by document type id,
 * or not at all. The writes call the entity's own persistence methods and then set StateRecord to
 * None.
 */
using ContractOne.DI.Contracts;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.Infra.Contracts
{
    public class ContractDocumentRepository : IContractDocumentRepository
    {
        public List<ContractDocument> GetByContract(int contractId)
        {
            var contractDocuments = DBContractOne.GetAll<ContractDocument>
                (new KeyValuePair<string, object>(ContractDocument.FieldsName.ContractId, contractId));
            return contractDocuments;
        }

        public List<ContractDocument> GetByTypeDocument(int typeDocumentId)
        {
            var contractDocuments = DBContractOne.GetAll<ContractDocument>
                (new KeyValuePair<string, object>(ContractDocument.FieldsName.TypeDocumentId, typeDocumentId));
            return contractDocuments;
        }

        /// <summary>
        /// There is no filter here, so every document row is loaded into memory at once.
        /// </summary>
        public List<ContractDocument> GetAll()
        {
            var contractDocuments = DBContractOne.GetAll<ContractDocument>();
            return contractDocuments;
        }

        public ContractDocument Get(int contractDocumentId)
        {
            return DBContractOne.GetByKey<ContractDocument>(contractDocumentId, "documento");
        }

        /// <summary>
        /// Saves through SaveLines with a one-item list instead of the entity's Add, then resets
        /// StateRecord to None in the same way Add and Update do.
        /// </summary>
        public void AddDocumentFromDraft(ContractDocument contractDocument)
        {
            DBContractOne.SaveLines<ContractDocument>(new List<ContractDocument>() { contractDocument });
            contractDocument.StateRecord = Obberel.DI.eState.None;
        }

        public void Add(ContractDocument contractDocument)
        {
            contractDocument.Add();
            contractDocument.StateRecord = Obberel.DI.eState.None;
        }

        public void Update(ContractDocument contractDocument)
        {
            contractDocument.Update();
            contractDocument.StateRecord = Obberel.DI.eState.None;
        }

        /// <summary>
        /// The state is set to ToRemove before Remove is called, and unlike the other writes it is
        /// not reset afterwards.
        /// </summary>
        public void Remove(ContractDocument contractDocument)
        {
            contractDocument.StateRecord = eState.ToRemove;
            contractDocument.Remove();
        }
    }
}
