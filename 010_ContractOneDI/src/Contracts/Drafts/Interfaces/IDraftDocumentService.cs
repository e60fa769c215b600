/*
 * Stores the contract documents produced from a draft document. The combined call takes the whole
 * document list, the current document, the file stream, the draft, its signers and the contract
 * id. SaveContractDocuments and SaveAttach cover the document list and the single attachment
 * separately. CreateAttachSigners turns sign-provider signers into attach signers.
 */
using ContractOne.DI.Contracts.Drafts;
using ContractOne.DI.Settings.SignProviders;
using System.Collections.Generic;
using System.IO;

namespace ContractOne.DI.Contracts.Drafts.Interfaces
{
    public interface IDraftDocumentService
    {
        /// <summary>
        /// Combines in one signature the arguments of SaveContractDocuments and SaveAttach.
        /// </summary>
        void SaveContractDocumentsByDraftDocument(
            List<ContractDocument> contractDocuments,
            ContractDocument contractDocument,
            MemoryStream archive,
            DraftDocument draftDocument,
            List<SignProviderSigner> signers,
            int contractId
        );
        void SaveContractDocuments(List<ContractDocument> contractDocuments, int contractId);
        void SaveAttach(ContractDocument contractDocument, MemoryStream archive, DraftDocument draftDocument, List<SignProviderSigner> signers);
        List<ContractDocumentAttachSigner> CreateAttachSigners(List<SignProviderSigner> signers);
    }
}
