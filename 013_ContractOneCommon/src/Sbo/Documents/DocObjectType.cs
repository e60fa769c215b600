/*
 * Maps each document object type value to a three-letter table-name suffix and to a Portuguese
 * display name, using two switch statements over the same thirteen values. Any other value returns
 * a Portuguese sentence instead of throwing. The caller sees no error and gets that sentence in
 * place of the suffix or name.
 */
namespace ContractOne.Common.Sbo.Documents
{
    public static class DocObjectType
    {
        /// <summary>
        /// Example: oOrders gives RDR and oPurchaseInvoices gives PCH; a caller that joins a prefix
        /// to the result gets the fallback sentence inside the name for an unlisted value.
        /// </summary>
        public static string GetTableNameSufix(this eDocObjectType eDocObjectType)
        {
            switch (eDocObjectType)
            {
                case eDocObjectType.oQuotations: return "QUT";
                case eDocObjectType.oOrders: return "RDR";
                case eDocObjectType.oInvoices: return "INV";
                case eDocObjectType.oDeliveryNotes: return "DLN";
                case eDocObjectType.oCreditNotes: return "RIN";
                case eDocObjectType.oDownPayments: return "DPI";
                case eDocObjectType.oPurchaseOrders: return "POR";
                case eDocObjectType.oPurchaseInvoices: return "PCH";
                case eDocObjectType.oPurchaseQuotations: return "PQT";
                case eDocObjectType.oPurchaseRequest: return "PRQ";
                case eDocObjectType.oPurchaseCreditNotes: return "RPC";
                case eDocObjectType.oPurchaseDownPayments: return "DPO";
                case eDocObjectType.oDrafts: return "DRF";
            }

            // A new eDocObjectType member needs a case here and in GetName, or it reaches this
            // fallback text.
            return "Enumerador não encontrado em enumeradores de tipos de objeto do sap";
        }

        /// <summary>
        /// Names are fixed Portuguese text and do not go through the i18n lookup, so the UI culture
        /// does not change them.
        /// </summary>
        public static string GetName(this eDocObjectType eDocObjectType)
        {
            switch (eDocObjectType)
            {
                case eDocObjectType.oQuotations:
                    return "Cotação de venda";
                case eDocObjectType.oOrders:
                    return "Pedido de venda";
                case eDocObjectType.oInvoices:
                    return "Nota fiscal de saída";
                case eDocObjectType.oDeliveryNotes:
                    return "Entrega";
                case eDocObjectType.oCreditNotes:
                    return "Devolução nota fiscal de saída";
                case eDocObjectType.oDownPayments:
                    return "Adiantamento de cliente";
                case eDocObjectType.oPurchaseOrders:
                    return "Pedido de compra";
                case eDocObjectType.oPurchaseInvoices:
                    return "Nota fiscal de entrada";
                case eDocObjectType.oPurchaseQuotations:
                    return "Oferta de compra";
                case eDocObjectType.oPurchaseRequest:
                    return "Solicitação de compra";
                case eDocObjectType.oPurchaseCreditNotes:
                    return "Devolução nota fiscal de entrada";
                case eDocObjectType.oPurchaseDownPayments:
                    return "Adiantamento de fornecedor";
                case eDocObjectType.oDrafts:
                    return "Esboço de documentos";
            }

            return "Enumerador não encontrado em enumeradores para obtenção de nomese de documents.";
        }
    }
}
