/*
 * Approval states for a document attached to a measurement, each with a Portuguese Description
 * label.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums
{

    public enum MeasurementDocumentAttachApprovalStatusEnum
    {
        /// <summary>
        /// Zero means the attachment needs no approval, not an unset state as in other enums.
        /// </summary>
        [Description("Não Possui Aprovação")]
        NoApproval = 0,

        [Description("Documento Pendente")]
        PendingDocument = 1,

        [Description("Documento Aprovado")]
        ApprovedDocument = 2,

        [Description("Documento Reprovado")]
        RejectedDocument = 3
    }
}
