/*
 * Holds one attachment of a measurement document, with its archive reference, sequence and
 * approval state. ApprovalStatusEnum reads and writes the integer ApprovalStatus, so the two
 * always agree, and it is serialized under the name approvalStatusEnum.
 */
using ContractOne.Domain.Enums;
using ContractOne.Infra.Archives;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.Measurements;

public class MeasurementDocumentAttach
{
    /// <summary>
    /// Archive starts as a new instance, so it is not null before being filled.
    /// </summary>
    public MeasurementDocumentAttach()
    {
        Archive = new Archive();
    }
    public int Id { get; set; }
    public int MeasurementDocumentId { get; set; }
    public string FileName { get; set; }
    public string ExtensionFile { get; set; }
    public int ArchiveId { get; set; }
    public int ApprovalStatus { get; set; }
    public string ApprovalHistory { get; set; }
    public int Sequence { get; set; }
    public int ContractTypeId { get; set; }

    public Archive Archive { get; set; }

    [JsonPropertyName("approvalStatusEnum")]
    public MeasurementDocumentAttachApprovalStatusEnum ApprovalStatusEnum
    {
        get => (MeasurementDocumentAttachApprovalStatusEnum)ApprovalStatus;
        set => ApprovalStatus = (int)value;
    }

    public void Validate()
    {

    }
}
