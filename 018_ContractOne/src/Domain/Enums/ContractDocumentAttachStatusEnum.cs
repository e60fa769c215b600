/*
 * Status of an attached contract document, with Portuguese display labels in the Description
 * attributes. The values are set explicitly from 0 to 5, so stored numbers keep their meaning even
 * if the members are reordered.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace ContractOne.Domain.Enums
{
    public enum ContractDocumentAttachStatusEnum
    {
        [Description("Não Definido")]
        None = 0,
        [Description("Aberto")]
        Open = 1,
        [Description("Enviado")]
        Sent = 2,
        [Description("Assinado")]
        Signed = 3,
        [Description("Cancelado")]
        Cancelled = 4,
        [Description("Recusado")]
        Declined = 5
    }
}
