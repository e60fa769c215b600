/*
 * Source of an attached contract document. Each Description attribute holds a Portuguese display
 * label.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Enums
{
    public enum ContractDocumentAttachSourceEnum
    {
        [Description("Não Definido")]
        None = 0,
        [Description("Manual")]
        Manual = 1,
        [Description("Minuta")]
        DraftDocument = 2
    }
}
