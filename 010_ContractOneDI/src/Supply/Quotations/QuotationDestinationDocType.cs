/*
 * Defines a lookup table of quotation destination document types keyed by
 * QuotationDestinationDocTypeEnum. Just before its values are loaded, it supplies three seed rows
 * for None, Contract and PurchaseOrder, each with a display description.
 */
using static ContractOne.Domain.Prefix;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Supply.Quotations
{
    public class QuotationDestinationDocType : TableAdapterDomain<QuotationDestinationDocTypeEnum>
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(QuotationDestinationDocType));
        }

        public QuotationDestinationDocType() : base(Definition.TableName)
        {
            this.OnBeforeLoadValues += QuotationDestinationDocType_OnBeforeLoadValues;
        }

        private void QuotationDestinationDocType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {

            // A fresh list is assigned each time the load event fires, and each seed row is a new
            // instance that pairs an enum value with its description.
            InicialValues = new List<TableAdapter>()
            {
                new QuotationDestinationDocType(){ ID= QuotationDestinationDocTypeEnum.None, Description="Nenhum"},
                new QuotationDestinationDocType(){ ID= QuotationDestinationDocTypeEnum.Contract, Description="Contrato"},
                new QuotationDestinationDocType(){ ID= QuotationDestinationDocTypeEnum.PurchaseOrder, Description="Pedido de compra"}
            };
        }

        /// <summary>
        /// The call to this() registers the load hook on the copy before CopyBy fills its values.
        /// </summary>
        public QuotationDestinationDocType(QuotationDestinationDocType pQuotationDestinationDocType) : this()
        {
            CopyBy(pQuotationDestinationDocType);
        }
    }
}
