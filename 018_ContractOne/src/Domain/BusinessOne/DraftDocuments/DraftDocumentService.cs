/*
 * Service over two repositories. Create, read, update, delete and the contract-type lookups on
 * draft documents go straight to the draft repository, while approval work goes to the second
 * repository. CancelDraftDocument chains the two approval calls: it reads the confirmation records
 * for a draft, then cancels the request it found. No method here validates arguments or catches
 * exceptions, so failures from either repository reach the caller unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using ContractOne.Domain.MarketingDocuments;
using ContractOne.Domain.Sbo;
using ContractOne.Domain.Services.Sbo;

namespace ContractOne.Domain.BusinessOne.DraftDocuments
{
    public class DraftDocumentService : IDraftDocumentService
    {
        private readonly IDraftDocumentRepository _draftDocumentRepository;
        private readonly IDraftDocumentSboRepository _draftDocumentSboRepository;

        public DraftDocumentService(IDraftDocumentRepository draftDocumentRepository, IDraftDocumentSboRepository draftDocumentSboRepository)
        {
            _draftDocumentRepository = draftDocumentRepository;
            _draftDocumentSboRepository = draftDocumentSboRepository;
        }

        public List<DraftDocument> GetAll()
        {
            return _draftDocumentRepository.GetAll();
        }

        public DraftDocument GetById(int id)
        {
            return _draftDocumentRepository.GetById(id);
        }

        public int Create(DraftDocument draftDocument)
        {
            return _draftDocumentRepository.Create(draftDocument);
        }

        public DraftDocument Update(DraftDocument draftDocument)
        {
            return _draftDocumentRepository.Update(draftDocument);
        }

        public void Delete(DraftDocument draftDocument)
        {
            _draftDocumentRepository.Delete(draftDocument);
        }

        public void CancelDraftDocument(int draftDocumentId, int objType)
        {
            // Only the first confirmation record for this draft and object type is used. Any
            // further entries are ignored.
            var draftApproveRequest = GetDocConfirmationCode(draftDocumentId, objType).FirstOrDefault();

            if (draftApproveRequest == null)
            {
                // With no record there is nothing to cancel against, so this is reported as an
                // exception carrying the draft id rather than passed over.
                throw new System.Exception($"Documento para confirmação vinculado ao rascunho [{draftDocumentId}] não encontrado");
            }

            // Only a request in status "W" is cancelled. Any other status returns quietly without
            // action or error.
            if (draftApproveRequest.Status.Equals("W"))
            {
                _draftDocumentSboRepository.CancelApprovalRequest(draftApproveRequest.WddCode);
            }
        }

        public List<DocumentsForconfirmation> GetDocConfirmationCode(int draftDocEntry, int objType)
        {
            return _draftDocumentSboRepository.GetDocConfirmationCode(draftDocEntry, objType);
        }

        public List<DraftDocument> GetDraftDocumentOfContractType()
        {
            return _draftDocumentRepository.GetDraftDocumentOfContractType();
        }

        public List<DraftDocument> GetDraftDocumentOfContractTypeByName(string name)
        {
            return _draftDocumentRepository.GetDraftDocumentOfContractTypeByName(name);
        }
    }
}
