/*
 * Maps one row of an enterprise table onto typed properties and, whenever that row is added or
 * updated, saves its attached product rows with it. Each public property reads and writes its own
 * TableAdapterField, which takes its column name from FieldsName and its label from the localized
 * FieldsDescription. The constructor hooks two base-class events, so products are saved only when
 * the base add or update path raises them. Both handlers first stamp the current Id on every
 * product, then pass the list to SaveLines, then mark each product as inserted.
 */
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    public class DocumentLineSheetEnterprise : TableAdapter
    {
        /// <summary>
        /// The list is created before the handlers are hooked, so an add or update on a fresh
        /// instance walks an empty list instead of null. If Products is later set to null, either
        /// handler throws a NullReferenceException.
        /// </summary>
        public DocumentLineSheetEnterprise() : base(Definition.TableName, false)
        {
            Products = new List<DocumentUndertakingProductSheet>();

            base.OnAfterAdd += DocumentLineSheetSalesInfomation_OnAfterAdd;
            base.OnAfterUpdate += DocumentLineSheetSalesInfomation_OnAfterUpdate;
        }

        /// <summary>
        /// Chaining to this() gives the copy its own empty Products list and its own event
        /// subscriptions before CopyBy runs.
        /// </summary>
        public DocumentLineSheetEnterprise(DocumentLineSheetEnterprise documentLineSheetEnterprise) : this()
        {
            CopyBy(documentLineSheetEnterprise);
        }

        private void DocumentLineSheetSalesInfomation_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // Stamping has to come before SaveLines so that each product row is written with the
            // parent Id as it stands when the event fires. For example, with Id 42 and three
            // products, all three are saved carrying 42.
            Products.ForEach(c => c.AlternativeDocImportUndertakingId = Id);

            base.SaveLines(Products);

            // This runs only after SaveLines returns, so if saving throws, the products keep their
            // earlier state.
            Products.ForEach(c => c.StateRecord = eState.Inserted);
        }

        private void DocumentLineSheetSalesInfomation_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Runs the same three steps as the add handler, so each update passes the whole
            // current product list to SaveLines again.
            Products.ForEach(c => c.AlternativeDocImportUndertakingId = Id);

            base.SaveLines(Products);

            Products.ForEach(c => c.StateRecord = eState.Inserted);
        }

        public List<DocumentUndertakingProductSheet> Products { get; set; }

        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentLineSheetEnterprise");
        }

        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string DocumentImportId = "DocumentImportID";
            public static readonly string EnterpriseId = "EnterpriseId";
            public static readonly string EnterpriseCode = "EnterpriseCode";
            public static readonly string DistributionPercentage = "DistributionPercentage";
            public static readonly string AlternativeId = "AlternativeId";
            public static readonly string AlternativeDocImportId = "AlternativeDocImportId";
        }

        public struct FieldsDescription
        {
            public static readonly string Id = Common.Localizations.LanguageExtension.i18n("Nº");
            public static readonly string DocumentImportID = Common.Localizations.LanguageExtension.i18n("Nº Doc import");
            public static readonly string EnterpriseId = Common.Localizations.LanguageExtension.i18n("Cód. Interno do Empreendimento");
            public static readonly string EnterpriseCode = Common.Localizations.LanguageExtension.i18n("Código do Empreendimento");
            public static readonly string DistributionPercentage = Common.Localizations.LanguageExtension.i18n("% Distribuição");
            public static readonly string AlternativeId = Common.Localizations.LanguageExtension.i18n("Código Alter.");
            public static readonly string AlternativeDocImportId = Common.Localizations.LanguageExtension.i18n("Cód. Alter. Documento");
        }

        /// <summary>
        /// Only Id is built with the extra arguments 11, 0, true, true. The other fields pass a
        /// name, a label and a DbType, except EnterpriseCode, which passes 20 in place of a DbType.
        /// </summary>
        TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        public int Id { get { return m_Id.GetInt32(); } set { m_Id.Value = value; } }

        TableAdapterField m_DocumentImportId = new TableAdapterField(FieldsName.DocumentImportId, FieldsDescription.DocumentImportID, DbType.Int32);
        public int DocumentImportId { get { return m_DocumentImportId.GetInt32(); } set { m_DocumentImportId.Value = value; } }

        TableAdapterField m_EnterpriseId = new TableAdapterField(FieldsName.EnterpriseId, FieldsDescription.EnterpriseId, DbType.Int32);
        public int EnterpriseId { get { return m_EnterpriseId.GetInt32(); } set { m_EnterpriseId.Value = value; } }

        TableAdapterField m_EnterpriseCode = new TableAdapterField(FieldsName.EnterpriseCode, FieldsDescription.EnterpriseCode, 20);
        public string EnterpriseCode { get { return m_EnterpriseCode.GetString(); } set { m_EnterpriseCode.Value = value; } }

        TableAdapterField m_DistributionPercentage = new TableAdapterField(FieldsName.DistributionPercentage, FieldsDescription.DistributionPercentage, DbType.Decimal);
        public decimal DistributionPercentage { get { return m_DistributionPercentage.GetDecimal(); } set { m_DistributionPercentage.Value = value; } }

        TableAdapterField m_AlternativeId = new TableAdapterField(FieldsName.AlternativeId, FieldsDescription.AlternativeId, DbType.Int32);
        public int AlternativeId { get { return m_AlternativeId.GetInt32(); } set { m_AlternativeId.Value = value; } }

        TableAdapterField m_AlternativeDocImportId = new TableAdapterField(FieldsName.AlternativeDocImportId, FieldsDescription.AlternativeDocImportId, DbType.Int32);
        public int AlternativeDocImportId { get { return m_AlternativeDocImportId.GetInt32(); } set { m_AlternativeDocImportId.Value = value; } }
    }
}
