/*
 * Server error codes, each paired with a Portuguese Description text. The numeric values run from
 * 0 to 18 in declaration order and do not follow the digits in the names. The codes also skip
 * numbers: L019 is 16 and L021 is 17.
 */
using System.ComponentModel;

namespace LicenseControlLib.ApiRequests.Models
{
    public enum ErrosDoServidor
    {
        /// <summary>
        /// The enum value is the position in this list, so inserting a member in the middle shifts
        /// every later value and breaks stored or transmitted integers.
        /// </summary>
        [Description("Licença não encontrada")]
        L001 = 0,
        [Description("Sistema não encontrado")]
        L002 = 1,
        [Description("Sistema não encontrado para Licença")]
        L003 = 2,
        [Description("Pedido não encontrado")]
        L004 = 3,
        [Description("Parceiro não encontrado")]
        L005 = 4,
        [Description("Parceiro nem pedido encontrado para licença")]
        L006 = 5,
        [Description("Licença expirada")]
        L007 = 6,
        [Description("Sistema Bloqueado ou Inativo")]
        L008 = 7,
        [Description("Pedido cancelado")]
        L009 = 8,
        [Description("Pedido bloqueado")]
        L010 = 9,
        [Description("Pedido é rascunho")]
        L011 = 10,
        [Description("Usuarios excedem quantidade contratada")]
        L012 = 11,
        [Description("CNPJ's não contratados presentes no SAP")]
        L013 = 12,
        [Description("Produto da licenca não encontrado no pedido")]
        L014 = 13,
        [Description("Produto da licenca cancelado no pedido")]
        L015 = 14,
        [Description("Produto da licenca bloqueado no pedido")]
        L016 = 15,
        [Description("Atingido limite máximo de usuários por licença")]
        L019 = 16,
        [Description("CNPJ não é valido para produto no pedido")]
        L021 = 17,
        [Description("Produto da licenca bloqueado no pedido")]
        L999 = 18,
    }
}
