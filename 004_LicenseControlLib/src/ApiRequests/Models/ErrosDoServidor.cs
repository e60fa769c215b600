/*
 * Server error codes, each carrying a Portuguese Description attribute that code using reflection
 * can read as display text.
 */
using System.ComponentModel;

namespace LicenseControlLib.ApiRequests.Models
{
    public enum ErrosDoServidor
    {
        /// <summary>
        /// The underlying value depends on position, not on the number in the name: L001 is 0 and
        /// L016 is 15.
        /// </summary>
        [Description("Licença não encontrada")]
        L001,
        [Description("Sistema não encontrado")]
        L002,
        [Description("Sistema não encontrado para Licença")]
        L003,
        [Description("Pedido não encontrado")]
        L004,
        [Description("Parceiro não encontrado")]
        L005,
        [Description("Parceiro nem pedido encontrado para licença")]
        L006,
        [Description("Licença expirada")]
        L007,
        [Description("Sistema Bloqueado ou Inativo")]
        L008,
        [Description("Pedido cancelado")]
        L009,
        [Description("Pedido bloqueado")]
        L010,
        [Description("Pedido é rascunho")]
        L011,
        [Description("Usuarios excedem quantidade contratada")]
        L012,
        [Description("CNPJ's não contratados presentes no SAP")]
        L013,
        [Description("Produto da licenca não encontrado no pedido")]
        L014,
        [Description("Produto da licenca cancelado no pedido")]
        L015,
        [Description("Produto da licenca bloqueado no pedido")]
        L016,
        /// <summary>
        /// Values are implicit and positional, so L019 is 16, L021 is 17 and L999 is 18. Inserting
        /// a member renumbers every member after it, which matters wherever the numeric value is
        /// stored or compared.
        /// </summary>
        [Description("Atingido limite máximo de usuários por licença")]
        L019,
        [Description("CNPJ não é valido para produto no pedido")]
        L021,
        [Description("Produto da licenca bloqueado no pedido")]
        L999
    }
}
