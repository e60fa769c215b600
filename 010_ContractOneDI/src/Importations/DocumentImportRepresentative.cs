/*
 * Maps the DocumentImportRepresentative table. Each row links a partner, by card code and name, to
 * a document import and flags whether it is the main one. Properties read and write
 * TableAdapterField values, and GetBy returns the rows for one import id.
 * DocumentImportService.GetRepresentatives returns such lists through its repository.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Importations
{
    public class DocumentImportRepresentative : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentImportRepresentative");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportId = "DocumentImportId";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string Main = "Main";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string DocumentImportId = "Nº Doc import".i18n();
            public static readonly string CardCode = "Parceiro".i18n();
            public static readonly string CardName = "Nome do Parceiro".i18n();
            public static readonly string Main = "Principal".i18n();
        }

        /// <summary>
        /// Named arguments make Id the auto-incremented primary key.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id,
            DbType.Int32, 11, 0, isPrimaryKey: true, isAuto_Increment: true);
        private TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportId, FieldsDescription.DocumentImportId, DbType.Int32);
        /// <summary>
        /// The length arguments limit CardCode to 50 and CardName to 255.
        /// </summary>
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 50);
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 255);
        /// <summary>
        /// Nothing in this class limits Main to one row per import.
        /// </summary>
        private TableAdapterField m_Main = new TableAdapterField(FieldsName.Main, FieldsDescription.Main, DbType.Boolean);

        /// <summary>
        /// Unlike DocumentImportReason, this class has no copy constructor and no OnBeforeAdd
        /// handler, so rows are stored exactly as the caller filled them.
        /// </summary>
        public DocumentImportRepresentative() : base(Definition.TableName, isUserTable: false)
        {
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public int DocumentImportId
        {
            get => m_DocumentImportId.GetInt32();
            set => m_DocumentImportId.Value = value;
        }

        public string CardCode
        {
            get => m_CardCode.GetString();
            set => m_CardCode.Value = value;
        }

        public string CardName
        {
            get => m_CardName.GetString();
            set => m_CardName.Value = value;
        }

        public bool Main
        {
            get => m_Main.GetBoolean();
            set => m_Main.Value = value;
        }

        public List<DocumentImportRepresentative> GetBy(int docImpId)
        {
            // The false argument is the isUserTable flag, matching the base constructor.
            TableQuery query = new TableQuery(this, false);
            // Equality on DocumentImportId is the only filter, so every representative of that
            // import comes back, main or not.
            query.Where.Add(new QueryParam(m_DocumentImportId, docImpId));

            return FillCollection<DocumentImportRepresentative>(query);
        }
    }
}
