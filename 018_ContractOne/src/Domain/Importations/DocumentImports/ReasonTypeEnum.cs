/*
 * Severity of an import reason (error, warning or success), with Portuguese Description labels.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public enum ReasonTypeEnum
    {
        [Description("Nenhum")]
        None = 0,

        [Description("Erro")]
        Error = 1,

        [Description("Aviso")]
        Warning = 2,

        [Description("Sucesso")]
        Sucess =3
    }
}
