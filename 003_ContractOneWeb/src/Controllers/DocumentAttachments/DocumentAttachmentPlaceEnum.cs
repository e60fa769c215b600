namespace ContractOne.Web.Controllers.DocumentAttachments;

/// <summary>
/// The places whose document attachments are asked for. Contract and MeasurementDocument keep the numbers of the
/// approval places they stand for (ContractOne.Domain.Approvals.ApprovalPlaceEnum); the others follow them.
/// </summary>
public enum DocumentAttachmentPlaceEnum
{
    None = 0,
    Contract = 1,
    MeasurementDocument = 9,
    ContractDocument = 11,
    MeasurementDocumentLine = 12,
    ContractLine = 13,
    MeasurementDocumentReason = 14,
    ContractApprovalFlow = 15,
    MeasurementApprovalFlow = 16,
    ContractTax = 17
}
