/*
 * Kind of integration error; General is zero and so is also the default value.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.ImportationSbo
{
    public enum IntegrationErrorTypeEnum
    {
        [Description("Geral")]
        General = 0,

        [Description("Duplicidade")]
        Duplication = 1,

        [Description("Estrutura de arquivo")]
        FileStruct = 2
    }
}
