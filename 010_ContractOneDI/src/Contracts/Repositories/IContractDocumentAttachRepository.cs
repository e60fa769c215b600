/*
 * Declares read by id and update for contract document attachments, plus adding an attachment file
 * history entry.
 */
namespace ContractOne.DI.Contracts.Repositories
{
    public interface IContractDocumentAttachRepository
    {
        ContractDocumentAttach Get(int id);
        void Update(ContractDocumentAttach documentAttach);
        void AddFileHist(ContractDocumentAttachFileHist fileHist);

    }
}
