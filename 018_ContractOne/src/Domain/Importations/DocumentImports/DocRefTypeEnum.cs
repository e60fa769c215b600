/*
 * Says whether an imported document refers to a contract or an additive, with Portuguese
 * Description labels.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public enum DocRefTypeEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Contrato")]
        Contract = 1,

        [Description("Aditivo")]
        Additive= 2
    }
}
