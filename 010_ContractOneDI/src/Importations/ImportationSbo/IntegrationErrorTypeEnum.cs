/*
 * Classifies integration errors as general, duplication or file structure, each with a Portuguese
 * Description attribute.
 */
using System.ComponentModel;

namespace ContractOne.DI.Importations.ImportationSbo
{
    public enum IntegrationErrorTypeEnum
    {
        [Description("Geral")]
        General,
        
        [Description("Duplicação")]
        Duplication,
        
        [Description("Estrutura do arquivo")]
        FileStruct
    }
}
