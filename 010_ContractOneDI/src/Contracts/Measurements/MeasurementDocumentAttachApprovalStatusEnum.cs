/*
 * Approval states of a measurement document attachment, each with a Description attribute holding
 * its display text.
 */
using System.ComponentModel;

namespace ContractOne.DI.Contracts.Measurements
{
    public enum MeasurementDocumentAttachApprovalStatusEnum
    {
        [Description("Não Possui Aprovação")]
        NoApproval,

        [Description("Documento Pendente")]
        PendingDocument,

        [Description("Documento Aprovado")]
        ApprovedDocument,

        [Description("Documento Reprovado")]
        RejectedDocument,
    }
}
