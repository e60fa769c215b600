/*
 * Declares the document type values and a domain table adapter that seeds one row per value.
 */
using ContractOne.Common;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts
{
    /// <summary>
    /// Default numbering applies, so None is 0, Document 1, Discount 2 and Retention 3.
    /// </summary>
    public enum DocumentTypeEnum
    {
        None,
        Document, // Documento
        Discount, // Desconto
        Retention // Retenção
    }

	public class DocumentType : TableAdapterDomain<DocumentTypeEnum>
	{
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentType");
        }


        public DocumentType() : base(Definition.TableName)
		{
            // The handler runs before values load, so InicialValues is set before loading reads
            // it.
            base.OnBeforeLoadValues += DocumentType_OnBeforeLoadValues;
        }

        /// <summary>
        /// Sets InicialValues to four rows, one for each enum member, with the enum as ID and a
        /// Portuguese description.
        /// </summary>
        public void DocumentType_OnBeforeLoadValues(object Sender, TableAdapterEventArgs e)
        {
            InicialValues = new List<TableAdapter>() {
                new DocumentType() { ID = DocumentTypeEnum.None, Description = "Não Definido" },
                new DocumentType() { ID = DocumentTypeEnum.Document, Description = "Documento" },
                new DocumentType() { ID = DocumentTypeEnum.Discount, Description = "Desconto" },
                new DocumentType() { ID = DocumentTypeEnum.Retention, Description = "Rentenção" }
            };
        }
    }
}
