/*
 * Approval states of an attached measurement document, with implicit values 0 to 3, so an unset
 * value reads as NoApproval.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Measurements.MeasurementDocuments;

public enum MeasurementDocumentAttachApprovalStatusEnum
{
    [Description("Não Possui Aprovação")]
    NoApproval,

    [Description("Documento Pendente")]
    PendingDocument,

    [Description("Documento Aprovado")]
    ApprovedDocument,

    [Description("Documento Reprovado")]
    RejectedDocument
}
