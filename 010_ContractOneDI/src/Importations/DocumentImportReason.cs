/*
 * Records reasons attached to a document import, one row per reason in the DocumentImportReason
 * table: a message, an inner message, a reason code and a type. A new instance defaults its type
 * to ReasonTypeEnum.Error. It also hooks OnBeforeAdd, so the creation date is filled with the
 * database server's date when the row is added, not by the caller. ReasonType and LogTypeEnum are
 * two views of the same stored integer. GetBy loads every reason whose DocumentImportId matches,
 * and DocumentImportService.GetReasons returns such lists through its repository.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Importations
{
    public class DocumentImportReason : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentImportReason");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DateCreate = "DateCreate";
            public static readonly string DocumentImportId = "DocumentImportId";
            public static readonly string Message = "Message";
            public static readonly string InnerMessage = "InnerMessage";
            public static readonly string ReasonType = "ReasonType";
            public static readonly string CodeReason = "CodeReason";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string DateCreate = "Data".i18n();
            public static readonly string DocumentImportId = "Nº Doc".i18n();
            public static readonly string Message = "Mensagem".i18n();
            public static readonly string InnerMessage = "Mensagem agregada".i18n();
            public static readonly string ReasonType = "Tipo".i18n();
            public static readonly string CodeReason = "Cód. Motivo".i18n();
        }

        /// <summary>
        /// Named arguments make Id the auto-incremented primary key.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id,
            DbType.Int32, 11, 0, isPrimaryKey: true, isAuto_Increment: true);
        private TableAdapterField m_DateCreate = new TableAdapterField(FieldsName.DateCreate, FieldsDescription.DateCreate, DbType.DateTime);
        private TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportId, FieldsDescription.DocumentImportId, DbType.Int32);
        /// <summary>
        /// String columns pass only a length. Message and InnerMessage allow 1000 each, and
        /// CodeReason allows 10.
        /// </summary>
        private TableAdapterField m_Message = new TableAdapterField(FieldsName.Message, FieldsDescription.Message, 1000);
        /// <summary>
        /// The field is named m_InnerMessageError but its column is InnerMessage, and the public
        /// property keeps the field's name.
        /// </summary>
        private TableAdapterField m_InnerMessageError = new TableAdapterField(FieldsName.InnerMessage, FieldsDescription.InnerMessage, 1000);
        private TableAdapterField m_ReasonType = new TableAdapterField(FieldsName.ReasonType, FieldsDescription.ReasonType, DbType.Int32);
        private TableAdapterField m_CodeReason = new TableAdapterField(FieldsName.CodeReason, FieldsDescription.CodeReason, 10);

        public DocumentImportReason() : base(Definition.TableName, isUserTable: false)
        {
            // This runs before any copy or caller assignment, so a reason whose type is never set
            // is stored as Error.
            LogTypeEnum = ReasonTypeEnum.Error;
            // The handler is subscribed here so the copy constructor, which chains to this one,
            // gets it too.
            OnBeforeAdd += DocumentImportReason_OnBeforeAdd;
        }

        private void DocumentImportReason_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            // A DateCreate set by the caller is replaced at add time by the server date.
            DateCreate = DataBaseAdapter.GetServerDate();
        }

        /// <summary>
        /// this() runs first, so the Error default and the OnBeforeAdd handler are in place before
        /// CopyBy is applied.
        /// </summary>
        public DocumentImportReason(DocumentImportReason pDocumentImportLog) : this()
        {
            CopyBy(pDocumentImportLog);
        }

        public int Id
        {
            get => m_Id.GetInt32();
            set => m_Id.Value = value;
        }

        public DateTime DateCreate
        {
            get => m_DateCreate.GetDateTime();
            set => m_DateCreate.Value = value;
        }

        public int DocumentImportId
        {
            get => m_DocumentImportId.GetInt32();
            set => m_DocumentImportId.Value = value;
        }

        public string Message
        {
            get => m_Message.GetString();
            set => m_Message.Value = value;
        }

        public string InnerMessageError
        {
            get => m_InnerMessageError.GetString();
            set => m_InnerMessageError.Value = value;
        }

        public int ReasonType
        {
            get => m_ReasonType.GetInt32();
            set => m_ReasonType.Value = value;
        }

        public ReasonTypeEnum LogTypeEnum
        {
            // This reads and writes m_ReasonType, the same field as ReasonType, casting between
            // the enum and its integer. An integer with no matching enum member still comes back
            // as a cast value.
            get => (ReasonTypeEnum)m_ReasonType.GetInt32();
            set => m_ReasonType.Value = (int)value;
        }

        public string CodeReason
        {
            get => m_CodeReason.GetString();
            set => m_CodeReason.Value = value;
        }


        /// <summary>
        /// Retorna uma lista de motivos de 1 documento de importação
        /// </summary>
        public List<DocumentImportReason> GetBy(int docImpId)
        {
            // isUserTable: false matches the flag given to the base constructor.
            TableQuery tableQuery = new TableQuery(this, isUserTable: false);
            // The query's only filter is equality on DocumentImportId, and no ordering is added.
            tableQuery.Where.Add(new QueryParam(m_DocumentImportId, docImpId));

            return FillCollection<DocumentImportReason>(tableQuery);
        }
    }
}
