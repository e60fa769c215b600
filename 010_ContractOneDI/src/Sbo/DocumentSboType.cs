/*
 * Defines a lookup table whose rows pair DocumentSboTypeEnum values with Portuguese descriptions.
 * The constructor binds the table name and subscribes a handler that supplies the seed rows when
 * the base class raises OnBeforeLoadValues.
 */
using Obberel.DI;

namespace ContractOne.DI.Sbo
{
    public class DocumentSboType : TableAdapterDomain<DocumentSboTypeEnum>
    {
        /// <summary>
        /// The table name comes from Definition, which is built with nameof(DocumentSboType), so
        /// renaming the class changes the table it maps to.
        /// </summary>
        public DocumentSboType() : base(Definition.TableName)
        {
            OnBeforeLoadValues += DocumentSboType_OnBeforeLoadValues;
        }

        private void DocumentSboType_OnBeforeLoadValues(object sender, TableAdapterEventArgs e)
        {
            // Each raise replaces InicialValues with a fresh list of eleven rows, one per listed
            // enum value. Every row is a new DocumentSboType, so building a row also subscribes
            // that row's own handler.
            InicialValues = new List<TableAdapter>()
            {
                new DocumentSboType() { ID = DocumentSboTypeEnum.None, Description = "Não Definido" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.DocumentBase, Description = "Documento Base" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.DeliveryRelease, Description = "Liberação de Entrega" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.PreInvoice, Description = "Pré-Fatura" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.PurchaseRequest, Description = "Requisição de Compra" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.PurchaseOrderFreight, Description = "Despesa Adicional (Frete)" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.PurchaseOrder, Description = "Pedido de Compra" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.PreProvision, Description = "Pré-Provisão" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.Invoice, Description = "Fatura" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.Provision, Description = "Provisão" },
                new DocumentSboType() { ID = DocumentSboTypeEnum.TaxProvision, Description = "Provisão de Imposto" }
            };
        }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName(nameof(DocumentSboType));
        }
    }
}
