/*
 * Carries an attachment's ids and raw file bytes for the signed-results validator below.
 */
namespace ContractOne.Domain.Contracts.ContractDocuments
{
    public class ContractDocumentAttachResult
    {
        public int Id { get; set; }
        public int ContractDocumentId { get; set; }
        public int ContractId { get; set; }
        public byte[] File { get; set; }
    }
}
