/*
 * Import progress states, from waiting through imported to failed, each carrying a Portuguese
 * Description label for display.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public enum ImportStatusEnum
    {
        [Description("Nenhum")]
        None = 0,

        [Description("Aguardando importação")]
        WaitingImportation = 1,

        [Description("Importado")]
        Imported = 2,

        [Description("Erro importação")]
        Error = 3
    }
}
