/*
 * Maps one row of an import table that links an imported document to a product, its code and
 * alternative identifiers. Each public property is a typed view over a private TableAdapterField:
 * the getter converts the stored value with GetInt32 or GetString, and the setter assigns Value,
 * so the fields are the only storage. Every field is built from a column name in FieldsName and a
 * label in FieldsDescription, and the table name comes from Definition.
 */
namespace ContractOne.DI.Importations.ImportatinSheet
{
    using Common;
    using Obberel.DI;
    using System.Data;

    public class DocumentUndertakingProductSheet : TableAdapter
    {
        public DocumentUndertakingProductSheet() : base(Definition.TableName, false)
        {

        }

		/// <summary>
		/// Chains to this() so the base gets the same table name as a fresh instance. Because C#
		/// runs field initializers before any constructor, every m_ field already exists when
		/// CopyBy receives the source sheet.
		/// </summary>
		public DocumentUndertakingProductSheet(DocumentUndertakingProductSheet documentSheetUndertakingProduct) : this()
		{
			CopyBy(documentSheetUndertakingProduct);
		}

		public struct Definition
        {
            /// <summary>
            /// Computed once, when the struct's statics are first used, and shared by every
            /// instance.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DocumentUndertakingProductSheet");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportID = "DocumentImportID";
            public static readonly string ProductId = "ProductId";
            public static readonly string ProductCode = "ProductCode";
            public static readonly string AlternativeId = "AlternativeId";
            public static readonly string AlternativeDocImportUndertakingId = "AlternativeDocImportUndertakingId";
        }

        /// <summary>
        /// These labels are plain literals and are not passed through i18n as in the other sheets;
        /// the DocumentImportID label simply repeats the column name.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código";
            public static readonly string DocumentImportID = "DocumentImportID";
            public static readonly string ProductId = "Código interno do produto";
            public static readonly string ProductCode = "Código do Produto";
            public static readonly string AlternativeId = "Código Alter.";
            public static readonly string AlternativeDocImportUndertakingId = "Cód. Alter. Empreendimento";
        }

        /// <summary>
        /// This is the only field in this class flagged as primary key and auto-number.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, isPrimaryKey: true, isAutoNumber: true);
        private readonly TableAdapterField m_DocumentImportID = new TableAdapterField(FieldsName.DocumentImportID, FieldsDescription.DocumentImportID, DbType.Int32);
        private readonly TableAdapterField m_ProductId = new TableAdapterField(FieldsName.ProductId, FieldsDescription.ProductId, DbType.Int32);
        /// <summary>
        /// ProductCode is the one string column, so it uses the overload that takes a number
        /// instead of a DbType.
        /// </summary>
        private readonly TableAdapterField m_ProductCode = new TableAdapterField(FieldsName.ProductCode, FieldsDescription.ProductCode, 20);
        private readonly TableAdapterField m_AlternativeId = new TableAdapterField(FieldsName.AlternativeId, FieldsDescription.AlternativeId, DbType.Int32);
        private readonly TableAdapterField m_AlternativeDocImportUndertakingId = new TableAdapterField(FieldsName.AlternativeDocImportUndertakingId, FieldsDescription.AlternativeDocImportUndertakingId, DbType.Int32);

        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }
        public int DocumentImportID { get { return m_DocumentImportID.GetInt32(); } set { m_DocumentImportID.Value = value; } }
        public int ProductId { get { return m_ProductId.GetInt32(); } set { m_ProductId.Value = value; } }
        public string ProductCode { get { return m_ProductCode.GetString(); } set { m_ProductCode.Value = value; } }
        public int AlternativeId { get { return m_AlternativeId.GetInt32(); } set { m_AlternativeId.Value = value; } }
        public int AlternativeDocImportUndertakingId { get { return m_AlternativeDocImportUndertakingId.GetInt32(); } set { m_AlternativeDocImportUndertakingId.Value = value; } }
    }
}
