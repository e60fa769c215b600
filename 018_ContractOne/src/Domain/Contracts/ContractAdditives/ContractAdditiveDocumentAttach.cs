/*
 * Describes a file attached to an additive document: its name, extension and archive id, plus the
 * content as a MemoryStream and an Archive object.
 */
using ContractOne.Infra.Archives;
using Newtonsoft.Json;
using System.IO;

namespace ContractOne.Domain.Contracts.ContractAdditives
{
    public class ContractAdditiveDocumentAttach
    {
        public ContractAdditiveDocumentAttach() => Archives = new Archive();

        public int Id { get; set; }
        public int AdditiveDocumentId { get; set; }
        public string FileName { get; set; }
        public string ExtensionFile { get; set; }
        public int ArchiveId { get; set; }

        /// <summary>
        /// JsonIgnore keeps the raw stream out of Newtonsoft.Json serialization, while Archives is
        /// still serialized.
        /// </summary>
        [JsonIgnore]
        public MemoryStream Archive { get; set; }
        public Archive Archives { get; set; }
    }
}
