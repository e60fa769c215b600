/*
 * Integration sources for document imports, each with a Portuguese Description label.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Importations.DocumentImports
{
    public enum IntegrationSourceEnum
    {
        [Description("Nenhum")]
        None = 0,

        [Description("Cotação de venda")]
        SalesQuotation = 1,

        [Description("Oferta de compra")]
        PurchaseQuotation = 2,

        [Description("Pedido de compra")]
        PurchaseOrder = 3,

        [Description("Pedido de venda")]
        SalesOrder = 4,

        /// <summary>
        /// WebHook is 5 here but 2 in DocumentImportSourceEnum, so the two enums don't convert
        /// webhook values by number.
        /// </summary>
        [Description("WebHook")]
        WebHook=5

    }
}
