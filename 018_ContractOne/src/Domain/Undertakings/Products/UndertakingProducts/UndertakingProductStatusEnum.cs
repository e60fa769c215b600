/*
 * Status values with Portuguese Description labels; numbers are explicit, so reordering members
 * keeps them, and None = 0 is the default.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Undertakings.Products.UndertakingProducts
{
    public enum UndertakingProductStatusEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Disponível")]
        Available = 1,

        [Description("Indisponível")]
        Unavailable = 2,

        [Description("Reservado")]
        Reserved = 3,

        [Description("Bloqueado")]
        Blocked = 4
    }
}
