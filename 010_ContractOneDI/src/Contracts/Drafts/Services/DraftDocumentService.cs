/*
 * Saves the contract documents produced from a draft and attaches the generated file to one of
 * them. SaveContractDocumentsByDraftDocument first adds each document in the list under the given
 * contract id. It then builds a single attachment on the given contractDocument from the archive
 * stream, the draft's name and sign provider, and copies of the signers. The document is then
 * updated through the repository, and the attachment is set to Unchanged afterwards.
 */
using ContractOne.DI.Contracts.Drafts.Interfaces;
using ContractOne.DI.Contracts.Repositories;
using ContractOne.DI.Factory;
using ContractOne.DI.Settings.SignProviders;
using System.Collections.Generic;
using System.IO;

namespace ContractOne.DI.Contracts.Drafts.Services
{
    public class DraftDocumentService : IDraftDocumentService
    {
        private readonly IContractDocumentRepository _contractDocumentRep;

        public DraftDocumentService(IContractDocumentRepository contractDocumentRepository)
        {
            _contractDocumentRep = contractDocumentRepository;
        }

        public void SaveContractDocumentsByDraftDocument(List<ContractDocument> contractDocuments, ContractDocument contractDocument, System.IO.MemoryStream archive, DraftDocument draftDocument, List<SignProviderSigner> signers, int contractId)
        {
            SaveContractDocuments(contractDocuments, contractId);
            SaveAttach(contractDocument, archive, draftDocument, signers);
        }
        public void SaveContractDocuments(List<ContractDocument> contractDocuments, int contractId)
        {
            foreach (var contractDocument in contractDocuments)
            {
                // The contract id is set on each document before it is added, so every document in
                // the list ends up under the same contract.
                contractDocument.ContractId = contractId;
                _contractDocumentRep.AddDocumentFromDraft(contractDocument);
            }
        }
        public void SaveAttach(ContractDocument contractDocument, MemoryStream archive, DraftDocument draftDocument, List<SignProviderSigner> signers)
        {
            // If either the archive or the target document is null, nothing is attached, and no
            // error is raised.
            if (archive != null && contractDocument != null)
            {
                ContractDocumentAttach attachment = DBContractOne.CreateObject<ContractDocumentAttach>();
                attachment.Archive = archive;
                attachment.FileName = draftDocument.Name;
                // The extension is fixed to .pdf; the stream's contents are not inspected.
                attachment.ExtensionFile = ".pdf";
                attachment.SignProviderId = draftDocument.SignProviderId;
                attachment.SignProviderName = draftDocument.SignProviderName;
                attachment.SetSourceDraftDocument();
                attachment.Signers.AddRange(CreateAttachSigners(signers));
                contractDocument.Attachments.Add(attachment);
                // The document is flagged as modified before Update; the new attachment is set to
                // Unchanged only after Update returns, so it is no longer in the New state
                // afterwards.
                contractDocument.SetModifyState();
                _contractDocumentRep.Update(contractDocument);
                attachment.StateRecord = Obberel.DI.eState.Unchanged;
            }
        }
        public List<ContractDocumentAttachSigner> CreateAttachSigners(List<SignProviderSigner> signers)
        {
            List<ContractDocumentAttachSigner> attachSigners = new List<ContractDocumentAttachSigner>();
            foreach (var signer in signers)
            {
                // Each signer becomes a new attach signer that copies four values: contact code,
                // name, user type and user code.
                ContractDocumentAttachSigner attachSigner = DBContractOne.CreateObject<ContractDocumentAttachSigner>();
                attachSigner.CntctCode = signer.CntctCode;
                attachSigner.Name = signer.Name;
                attachSigner.UserType = signer.UserType;
                attachSigner.USER_CODE = signer.USER_CODE;
                attachSigners.Add(attachSigner);
            }
            return attachSigners;
        }
    }
}
