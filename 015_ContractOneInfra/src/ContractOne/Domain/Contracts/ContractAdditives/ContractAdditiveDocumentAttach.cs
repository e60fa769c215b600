/*
 * Links an additive document to an archived file by archive id, keeping the file's name and
 * extension alongside.
 */
namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class ContractAdditiveDocumentAttach
    {
        public int Id { get; set; }
        public int AdditiveDocumentId { get; set; }
        public int ArchiveId { get; set; }
        public string FileName { get; set; }
        public string ExtensionFile { get; set; }
    }
}
