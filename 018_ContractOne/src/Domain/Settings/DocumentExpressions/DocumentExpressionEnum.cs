/*
 * Defines two enums for document expression lines, each member carrying a Portuguese display label
 * through the Description attribute; None = 0 is the default value for either.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Settings.DocumentExpressions
{
    public enum DocumentExpressionLineTypeEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Valor")]
        Value = 1,

        [Description("Somatório")]
        Summation = 2
    }

    public enum DocumentExpressionLineSourceEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Encargo de Produto")]
        ProductCharge = 1,

        [Description("Linha do Contrato")]
        ContractLine = 2
    }
}
