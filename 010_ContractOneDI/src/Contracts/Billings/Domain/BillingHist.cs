/*
 * Maps one billing history row to a database table through the TableAdapter base class. Static
 * structs Definition, FieldsName and FieldsDescription hold the table name, the column names and
 * the captions. Each private TableAdapterField pairs one name with its caption and a type or size.
 * Each public property reads its field through a typed getter and writes by assigning Value.
 */
using System;
using System.Data;
using Obberel.DI;
using ContractOne.Common;
using ContractOne.Common.Localizations;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    public class BillingHist : TableAdapter
    {
        /// <summary>
        /// Passes the table name from Definition and false to the base; BillingLine passes true in
        /// the same slot, and the meaning of that flag is defined by TableAdapter.
        /// </summary>
        public BillingHist() : base(Definition.TableName, false)
        {
        }
        public struct Definition
        {
            /// <summary>
            /// Built by Prefix.DefaultTableName from "BillingHist", and computed once, when the
            /// struct's statics are first used.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("BillingHist");
        }
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string BillingId = "BillingId";
            public static readonly string CreatedAt = "CreatedAt";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string Hist = "Hist";
            public static readonly string PayloadName = "PayloadName";
            public static readonly string PayloadPath = "PayloadPath";
            public static readonly string PayloadExtension = "PayloadExtension";
        }
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº";
            /// <summary>
            /// Captions pass through the i18n extension, so the text shown depends on the current
            /// localization; Id's caption is used as written.
            /// </summary>
            public static readonly string BillingId = "Cód. Hist. Faturamento".i18n();
            public static readonly string CreatedAt = "Data de Adição".i18n();
            public static readonly string BillingStatus = "Status do Faturamento".i18n();
            public static readonly string DocEntry = "Nº Documento".i18n();
            public static readonly string Hist = "Histórico".i18n();
            public static readonly string PayloadName = "Nome do Arquivo".i18n();
            public static readonly string PayloadPath = "Caminho".i18n();
            public static readonly string PayloadExtension = "Extensão".i18n();
        }
        /// <summary>
        /// Id is the only field built with the extra 11, 0, true, true arguments; the others give
        /// only a name, a caption and one type or size.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_BillingId = new TableAdapterField(FieldsName.BillingId, FieldsDescription.BillingId, DbType.Int32);
        private readonly TableAdapterField m_CreatedAt = new TableAdapterField(FieldsName.CreatedAt, FieldsDescription.CreatedAt, DbType.DateTime);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        /// <summary>
        /// This overload takes a size in place of a DbType; Hist, PayloadName, PayloadPath and
        /// PayloadExtension get sizes 4000, 100, 100 and 10 and are read back with GetString.
        /// </summary>
        private readonly TableAdapterField m_Hist = new TableAdapterField(FieldsName.Hist, FieldsDescription.Hist, 4000);
        private readonly TableAdapterField m_PayloadName = new TableAdapterField(FieldsName.PayloadName, FieldsDescription.PayloadName, 100);
        private readonly TableAdapterField m_PayloadPath = new TableAdapterField(FieldsName.PayloadPath, FieldsDescription.PayloadPath, 100);
        private readonly TableAdapterField m_PayloadExtension = new TableAdapterField(FieldsName.PayloadExtension, FieldsDescription.PayloadExtension, 10);

        /// <summary>
        /// Each property reads through the field's typed getter (GetInt32, GetDateTime, GetString)
        /// and writes straight to Value.
        /// </summary>
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int BillingId { get => m_BillingId.GetInt32(); set => m_BillingId.Value = value; }
        public DateTime CreatedAt { get => m_CreatedAt.GetDateTime(); set => m_CreatedAt.Value = value; }
        public int DocEntry { get => m_DocEntry.GetInt32(); set => m_DocEntry.Value = value; }
        public string Hist { get => m_Hist.GetString(); set => m_Hist.Value = value; }
        public string PayloadName { get => m_PayloadName.GetString(); set => m_PayloadName.Value = value; }
        public string PayloadPath { get => m_PayloadPath.GetString(); set => m_PayloadPath.Value = value; }
        public string PayloadExtension { get => m_PayloadExtension.GetString(); set => m_PayloadExtension.Value = value; }
    }
}
