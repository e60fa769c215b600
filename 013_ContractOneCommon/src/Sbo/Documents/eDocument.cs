namespace ContractOne.Common.Sbo.Documents
{
    /// <summary>
    /// Enum para tipos de documentos
    /// </summary>
    public enum eDocObjectType
    {
        /// <summary>
        /// Tipo do documento não informado 
        /// </summary>
        [System.ComponentModel.Description("Não Informada")]
        None = 0,

        /// <summary>
        /// Orçamento de saída.
        /// </summary>
        [System.ComponentModel.Description("OQUT")]
        oQuotations = 23,

        /// <summary>
        /// Pedido de venda.
        /// </summary>
        [System.ComponentModel.Description("ORDR")]
        oOrders = 17,

        /// <summary>
        /// Nota de saída(NF de Saída).
        /// </summary>
        [System.ComponentModel.Description("OINV")]
        oInvoices = 13,

        /// <summary>
        /// Entrega de saída.
        /// </summary>
        [System.ComponentModel.Description("ODLN")]
        oDeliveryNotes = 15,

        /// <summary>
        /// Nota de crédito de saída.
        /// </summary>
        [System.ComponentModel.Description("ORIN")]
        oCreditNotes = 14,

        /// <summary>
        /// Adiantamento de saída.
        /// </summary>
        [System.ComponentModel.Description("ODPI")]
        oDownPayments = 203,

        /// <summary>
        /// Pedido de compra.
        /// </summary>
        [System.ComponentModel.Description("OPOR")]
        oPurchaseOrders = 22,

        /// <summary>
        /// Nota de entrada (NF de Entrada).
        /// </summary>
        [System.ComponentModel.Description("OPCH")]
        oPurchaseInvoices = 18,

        /// <summary>
        /// Oferta de compra.
        /// </summary>
        [System.ComponentModel.Description("OPQT")]
        oPurchaseQuotations = 540000006,

        /// <summary>
        /// Requisição de Compra.
        /// </summary>
        [System.ComponentModel.Description("OPRQ")]
        oPurchaseRequest = 1470000113,

        /// <summary>
        /// Nota de crédito de entrada.
        /// </summary>
        [System.ComponentModel.Description("ORPC")]
        oPurchaseCreditNotes = 19,

        /// <summary>
        /// Adiantamento de entrada.
        /// </summary>
        [System.ComponentModel.Description("ODPO")]
        oPurchaseDownPayments = 204,

        /// <summary>
        /// Minutas
        /// </summary>
        [System.ComponentModel.Description("")]
        oDrafts = 112,

        // The same types by the other names the callers use.
        Quotation = oQuotations, Quotations = oQuotations, SalesQuotation = oQuotations, Oqut = oQuotations,
        Order = oOrders, Orders = oOrders, SalesOrder = oOrders, SalesOrders = oOrders, Ordr = oOrders, MarketingOrder = oOrders, Document = oOrders,
        Invoice = oInvoices, dot_Invoice = oInvoices, eDocObject_InvoiceType = oInvoices,
        PurchaseOrder = oPurchaseOrders, PurchaseOrders = oPurchaseOrders, OC = oPurchaseOrders, eDocObject_Order = oPurchaseOrders, PurchaseQuotation = oPurchaseQuotations, PurchaseRequest = oPurchaseRequest,
        eDocObject_PreInvoice = oDrafts
    }

    /// <summary>
    /// Enum Status de Documentos
    /// </summary>
    public enum eDocStatus
    {
        /// <summary>
        /// Nenhum Status
        /// </summary>
        None = 0, 
        /// <summary>
        /// Lançamento Aberto
        /// </summary>
        Open = 1, 
	    /// <summary>
        /// Lançamento Fechado
        /// </summary>
        Closed = 2
    }

    /// <summary>
    /// Enum tipo de documento
    /// </summary>
    public enum eDocType
    {
        /// <summary>
        /// Nenhum tipo
        /// </summary>
        eNone = 0,
        /// <summary>
        /// Item
        /// </summary>
        eItem = 1,
        /// <summary>
        /// Serviço
        /// </summary>
        eService = 2,
        // The same two types by the names of the document payloads.
        dDocument_Items = eItem,
        dDocument_Service = eService,
        Service = eService, eDocType_Item = eItem
    }
}
