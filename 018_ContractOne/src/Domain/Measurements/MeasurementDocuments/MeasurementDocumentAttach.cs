/*
 * Maps one attachment of a measurement document to IV_C1_MeasurementDocumentAttach, linked by
 * MeasurementDocumentId and pointing to stored content by ArchiveId. ApprovalStatus and
 * ContractTypeId are ints with unmapped enum wrappers. The file content travels as an unmapped
 * MemoryStream that is left out of JSON and filled from base64 text through the write-only
 * FileBase64String. SetPending and Disapprove set the approval status.
 */
using ContractOne.Common.Localizations;
using ContractOne.Domain.Contracts;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementDocuments;

[Table(Name = "IV_C1_MeasurementDocumentAttach")]
public class MeasurementDocumentAttach
{
    public MeasurementDocumentAttach() {
        // Archive starts as an empty stream, so it is not null unless a caller assigns null.
        Archive = new MemoryStream();
    }

    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column] public int MeasurementDocumentId { get; set; }
    [Column] public string ExtensionFile { get; set; }
    [Column] public string FileName { get; set; }
    [Column] public int ArchiveId { get; set; }
    [Column] public int ApprovalStatus { get; set; }


    [NotColumn]
    public MeasurementDocumentAttachApprovalStatusEnum ApprovalStatusEnum
    {
        get => (MeasurementDocumentAttachApprovalStatusEnum)ApprovalStatus;
        set => ApprovalStatus = (int)value;
    }

    [Column] public string ApprovalHistory { get; set; }
    [Column] public int Sequence { get; set; }

    [Column] public int ContractTypeId { get; set; }

    [NotColumn]
    public ContractTypeEnum ContractTypeEnum
    {
        get => (ContractTypeEnum)ContractTypeId;
        set => ContractTypeId = (int)value;
    }
    [NotColumn]
    [Newtonsoft.Json.JsonIgnore]
    public MemoryStream Archive { get; set; }

    // a MemoryStream can't be read or written as JSON: the request carries the file in base64, as Archive's FileBase64String
    [NotColumn]
    public string FileBase64String { set => Archive = new MemoryStream(Convert.FromBase64String(value)); }

    public void SetPending() => ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.PendingDocument;
    public void Disapprove() => ApprovalStatusEnum = MeasurementDocumentAttachApprovalStatusEnum.RejectedDocument;
    public bool IsContractTypeNone() => ContractTypeEnum == ContractTypeEnum.None;
}
