/*
 * Kinds of SAP document in an integration, with explicit values 0 to 10. IDocumentRepository takes
 * one of these as the integration type when it finds a DocEntry by integration key, so the values
 * must stay fixed.
 */
using System.ComponentModel;

namespace ContractOne.Domain.Sbo
{
    public enum DocumentSboTypeEnum
    {
        [Description("Não Definido")]
        None = 0,

        [Description("Documento Base")]
        DocumentBase = 1,

        [Description("Liberação de Entrega")]
        DeliveryRelease = 2,

        [Description("Pré-Fatura")]
        PreInvoice = 3,

        [Description("Requisição de Compra")]
        PurchaseRequest = 4,

        [Description("Despesa Adicional (Frete)")]
        PurchaseOrderFreight = 5,

        [Description("Pedido de Compra")]
        PurchaseOrder = 6,

        [Description("Pré-Provisão")]
        PreProvision = 7,

        [Description("Fatura")]
        Invoice = 8,

        [Description("Provisão")]
        Provision = 9,

        [Description("Provisão de Imposto")]
        TaxProvision = 10,
    }
}
