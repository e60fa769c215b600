/*
 * Maps one history row: a message, an inner message, a reason type and a code, recorded against a
 * DocumentSaleReport through DocRefId. DocumentSaleReport collects these rows in its Reasons list
 * and saves them from its after-add and after-update handlers once DocRefId holds the document Id.
 * The only logic here stamps CreateDate with the server date before insert.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Data;

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class DocumentSaleReportHist : TableAdapter
    {
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentSaleReportHist");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string CreateDate = "CreateDate";
            /// <summary>
            /// Holds DocumentSaleReport.Id; DocumentSaleReport.FillReasons filters on this column
            /// name.
            /// </summary>
            public static readonly string DocRefId = "DocRefId";
            public static readonly string Message = "Message";
            public static readonly string InnerMessage = "InnerMessage";
            public static readonly string ReasonType = "ReasonType";
            public static readonly string CodeReason = "CodeReason";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string CreateDate = LanguageExtension.i18n("Data Criação");
            public static readonly string DocRefId = LanguageExtension.i18n("Doc. Ref.");
            public static readonly string Message = LanguageExtension.i18n("Mensagem");
            public static readonly string InnerMessage = LanguageExtension.i18n("Mensagem agregada");
            public static readonly string ReasonType = LanguageExtension.i18n("Tipo");
            public static readonly string CodeReason = LanguageExtension.i18n("Cód. Motivo");
        }

        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, value: 0, primaryKey: true, readOnly: true);
        private readonly TableAdapterField m_CreateDate = new(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_DocRefId = new(FieldsName.DocRefId, FieldsDescription.DocRefId, DbType.Int32);
        /// <summary>
        /// Message and inner message each have a size of 1000; the reason code has a size of 10.
        /// </summary>
        private readonly TableAdapterField m_Message = new(FieldsName.Message, FieldsDescription.Message, 1000);
        /// <summary>
        /// The field is named m_InnerMessageError and exposed as InnerMessageError, but the column
        /// it maps to is InnerMessage.
        /// </summary>
        private readonly TableAdapterField m_InnerMessageError = new(FieldsName.InnerMessage, FieldsDescription.InnerMessage, 1000);
        private readonly TableAdapterField m_ReasonType = new(FieldsName.ReasonType, FieldsDescription.ReasonType, DbType.Int32);
        private readonly TableAdapterField m_CodeReason = new(FieldsName.CodeReason, FieldsDescription.CodeReason, 10);

        /// <summary>
        /// UserField is false, as in DocumentSaleReport, but unlike that parent no handler here
        /// stamps a user name.
        /// </summary>
        public DocumentSaleReportHist() : base(Definition.TableName, UserField: false)
        {
            OnBeforeAdd += ProductSaleReportHist_OnBeforeAdd;
        }
        public DocumentSaleReportHist(DocumentSaleReportHist hist) : this() 
            => CopyBy(hist);


        /// <summary>
        /// Replaces any caller-supplied CreateDate with the database server's date when the row is
        /// added.
        /// </summary>
        private void ProductSaleReportHist_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            CreateDate = DataBaseAdapter.GetServerDate();
        }

        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public DateTime CreateDate { get => m_CreateDate.GetDateTime(); set => m_CreateDate.Value = value; }
        public int DocRefId { get => m_DocRefId.GetInt32(); set => m_DocRefId.Value = value; }
        public string Message { get => m_Message.GetString(); set => m_Message.Value = value; }
        public string InnerMessageError { get => m_InnerMessageError.GetString(); set => m_InnerMessageError.Value = value; }
        public int ReasonType { get => m_ReasonType.GetInt32(); set => m_ReasonType.Value = value; }
        /// <summary>
        /// A second view of the same ReasonType field: both properties read and write m_ReasonType,
        /// so setting either one changes both.
        /// </summary>
        public Importations.ReasonTypeEnum LogTypeEnum { get => (Importations.ReasonTypeEnum)m_ReasonType.GetInt32(); set => m_ReasonType.Value = (int)value; }
        public string CodeReason { get => m_CodeReason.GetString(); set => m_CodeReason.Value = value; }
    }
}
