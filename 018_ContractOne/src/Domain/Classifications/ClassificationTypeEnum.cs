/*
 * Classification types with Portuguese Description labels; None is 0 and the others follow
 * implicitly, Buy 1 through Condominium 4.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Classifications
{
    public enum ClassificationTypeEnum
    {
        [Description("Não Definido")]
        None = 0,
        [Description("Compra")]
        Buy,
        [Description("Venda")]
        Sale,
        [Description("Aluguel Complementar")]
        Rent,
        [Description("Condomínio")]
        Condominium
    }
}
