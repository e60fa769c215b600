/*
 * Describes one file attached to a contract document. Status and Source are stored as ints, and
 * the enum properties cast them both ways. Every predicate and setter goes through those enum
 * properties, so they read and write the same stored ints. The in-memory file stream is kept out
 * of JSON, while the Archives reference is not.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;
using ContractOne.Domain.Exeptions;
using System;
using System.IO;
using System.Text.Json.Serialization;
using ContractOne.Infra.Archives;

namespace ContractOne.Domain.Contracts.ContractDocuments
{
    using Exceptions = ContractOne.Domain.Exeptions.Exceptions;
    public class ContractDocumentAttach
    {
        public int Id { get; set; }
        public int ContractDocumentId { get; set; }
        public int ArchiveId { get; set; }
        public string FileName { get; set; }
        public string ExtensionFile { get; set; }
        public int Status { get; set; }
        public DateTime ReleaseDate { get; set; }
        public int Source { get; set; }
        public int SignProviderId { get; set; }

        /// <summary>
        /// System.Text.Json skips this stream, so serialized attachments carry the metadata and
        /// Archives but not the file bytes held here.
        /// </summary>
        [JsonIgnore]
        public MemoryStream Archive { get; set; }

        public Archive Archives { get; set; }

        /// <summary>
        /// An int with no matching enum member still casts without error. The IsStatus predicates
        /// then all return false for it.
        /// </summary>
        public ContractDocumentAttachStatusEnum StatusEnum
        {
            get => (ContractDocumentAttachStatusEnum)Status;
            set => Status = (int)value;
        }

        /// <summary>
        /// Works the same way as StatusEnum: no range check on Source.
        /// </summary>
        public ContractDocumentAttachSourceEnum SourceEnum
        {
            get => (ContractDocumentAttachSourceEnum)Source;
            set => Source = (int)value;
        }

        /// <summary>
        /// Has no rules, so it always returns an empty collection.
        /// </summary>
        public Exceptions Validate()
        {
            Exceptions exceptions = new Exceptions();
            return exceptions;
        }
        /// <summary>
        /// Status 0 only counts as None if None has value 0 in the enum. The check compares the
        /// enum, not a literal.
        /// </summary>
        public bool IsStatusNone()
        {
            return ContractDocumentAttachStatusEnum.None.Equals(StatusEnum);
        }

        public bool IsStatusOpen()
        {
            return ContractDocumentAttachStatusEnum.Open.Equals(StatusEnum);
        }

        public bool IsStatusSent()
        {
            return ContractDocumentAttachStatusEnum.Sent.Equals(StatusEnum);
        }

        public bool IsStatusSigned()
        {
            return ContractDocumentAttachStatusEnum.Signed.Equals(StatusEnum);
        }

        public bool IsStatusCancelled()
        {
            return ContractDocumentAttachStatusEnum.Cancelled.Equals(StatusEnum);
        }

        public bool IsStatusDeclined()
        {
            return ContractDocumentAttachStatusEnum.Declined.Equals(StatusEnum);
        }

        /// <summary>
        /// There is no setter for None on either status or source. A default-constructed object
        /// keeps Status and Source at 0.
        /// </summary>
        public bool IsSourceNone()
        {
            return ContractDocumentAttachSourceEnum.None.Equals(SourceEnum);
        }

        public bool IsSourceManual()
        {
            return ContractDocumentAttachSourceEnum.Manual.Equals(SourceEnum);
        }

        public bool IsSourceDraftDocument()
        {
            return ContractDocumentAttachSourceEnum.DraftDocument.Equals(SourceEnum);
        }

        /// <summary>
        /// Setters check no transition. Any status can follow any other, for example Signed back to
        /// Open.
        /// </summary>
        public void SetStatusOpen()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Open;
        }

        public void SetStatusSent()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Sent;
        }

        public void SetStatusSigned()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Signed;
        }

        public void SetStatusCancelled()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Cancelled;
        }

        public void SetStatusDeclined()
        {
            StatusEnum = ContractDocumentAttachStatusEnum.Declined;
        }

        public void SetSourceManual()
        {
            SourceEnum = ContractDocumentAttachSourceEnum.Manual;
        }

        public void SetSourceDraftDocument()
        {
            SourceEnum = ContractDocumentAttachSourceEnum.DraftDocument;
        }
    }
}
