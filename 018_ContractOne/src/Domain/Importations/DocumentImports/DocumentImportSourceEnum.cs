/*
 * Tells how a document import arrived, by an import run or a webhook, with Portuguese Description
 * labels.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public enum DocumentImportSourceEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Importação")]
        ImportionSbo = 1,

        [Description("WebHook")]
        WebHook = 2
    }
}
