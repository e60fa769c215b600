/*
 * Maps one sale-report document row onto a table adapter. Each column is a TableAdapterField built
 * from a FieldsName key and a localized FieldsDescription label, and the public properties read
 * and write those fields. The document also holds a list of DocumentSaleReportHist reasons in
 * memory and writes them after the document itself. The before-add handler stamps the server date
 * and the connected user. The after-add and after-update handlers copy the document Id into the
 * reasons' DocRefId and then pass the list to SaveLines, while FillReasons reloads that list from
 * the history table by DocRefId.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ContractOne.DI.Factory;


namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class DocumentSaleReport : TableAdapter
    {
        public struct Definition
        {
            /// <summary>
            /// Physical table name, built by Prefix.DefaultTableName from the logical name and
            /// passed to the base constructor.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName("DocumentSaleReport");
        }

        /// <summary>
        /// Column names are the keys each field below is built with, so changing one of these
        /// strings changes the column its property maps to.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string SaleReportId = "SaleReportId";
            public static readonly string ContractId = "ContractId";
            public static readonly string CompanySourceId = "CompanySourceId";
            public static readonly string ShopToken = "ShopToken";
            public static readonly string StoreId = "StoreId";
            public static readonly string FantasyName = "FantasyName";
            public static readonly string CompanyName = "CompanyName";
            public static readonly string Cnpj = "Cnpj";
            public static readonly string SaleDate = "SaleDate";
            public static readonly string AuditedSale = "AuditedSale";
            public static readonly string InformedSale = "InformedSale";
            public static readonly string ReductionSale = "ReductionSale";
            public static readonly string PosSale = "PosSale";
            public static readonly string SatSale = "SatSale";
            public static readonly string Status = "Status";
            public static readonly string Source = "Source";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string UserName = "UserName";
        }

        /// <summary>
        /// Display labels, each passed through LanguageExtension.i18n once when these statics are
        /// initialized, not on every read.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = LanguageExtension.i18n("Código");
            public static readonly string SaleReportId = LanguageExtension.i18n("Informativo de Venda");
            public static readonly string ContractId = LanguageExtension.i18n("Contrato");
            public static readonly string CompanySourceId = LanguageExtension.i18n("Empresa");
            public static readonly string ShopToken = LanguageExtension.i18n("Token");
            public static readonly string StoreId = LanguageExtension.i18n("Loja");
            public static readonly string FantasyName = LanguageExtension.i18n("Nome Fantasia");
            public static readonly string CompanyName = LanguageExtension.i18n("Razão Social");
            public static readonly string Cnpj = LanguageExtension.i18n("Cnpj");
            public static readonly string SaleDate = LanguageExtension.i18n("Data da Venda");
            public static readonly string AuditedSale = LanguageExtension.i18n("Venda Auditada");
            public static readonly string InformedSale = LanguageExtension.i18n("Venda Informada");
            public static readonly string ReductionSale = LanguageExtension.i18n("Venda Redução");
            public static readonly string PosSale = LanguageExtension.i18n("Venda Pós");
            public static readonly string SatSale = LanguageExtension.i18n("Venda SAT");
            public static readonly string Status = LanguageExtension.i18n("Status");
            public static readonly string Source = LanguageExtension.i18n("Origem");
            public static readonly string CreateDate = LanguageExtension.i18n("Data de Cadastro");
            public static readonly string UserName = LanguageExtension.i18n("Usuário");
        }



        /// <summary>
        /// Primary key: starts at 0, is marked read-only, and is the value copied into each
        /// reason's DocRefId after an add or update.
        /// </summary>
        private readonly TableAdapterField m_Id = new(FieldsName.Id, FieldsDescription.Id, DbType.Int32, size: 11, value: 0, primaryKey: true, readOnly: true);
        private readonly TableAdapterField m_SaleReportId = new(FieldsName.SaleReportId, FieldsDescription.SaleReportId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_CompanySourceId = new(FieldsName.CompanySourceId, FieldsDescription.CompanySourceId, DbType.Int32);
        /// <summary>
        /// For text fields the third argument is the field size, which ProductRevenueType.Validate
        /// reads back through Size: 200 for the token here, then 100, 100, 20 and 50 for the other
        /// text columns below.
        /// </summary>
        private readonly TableAdapterField m_ShopToken = new(FieldsName.ShopToken, FieldsDescription.ShopToken, 200);
        private readonly TableAdapterField m_StoreId = new(FieldsName.StoreId, FieldsDescription.StoreId, DbType.Int32);
        private readonly TableAdapterField m_FantasyName = new(FieldsName.FantasyName, FieldsDescription.FantasyName, 100);
        private readonly TableAdapterField m_CompanyName = new(FieldsName.CompanyName, FieldsDescription.CompanyName, 100);
        private readonly TableAdapterField m_Cnpj = new(FieldsName.Cnpj, FieldsDescription.Cnpj, 20);
        private readonly TableAdapterField m_SaleDate = new(FieldsName.SaleDate, FieldsDescription.SaleDate, DbType.DateTime);
        private readonly TableAdapterField m_AuditedSale = new(FieldsName.AuditedSale, FieldsDescription.AuditedSale, DbType.Decimal);
        private readonly TableAdapterField m_InformedSale = new(FieldsName.InformedSale, FieldsDescription.InformedSale, DbType.Decimal);
        private readonly TableAdapterField m_ReductionSale = new(FieldsName.ReductionSale, FieldsDescription.ReductionSale, DbType.Decimal);
        private readonly TableAdapterField m_PosSale = new(FieldsName.PosSale, FieldsDescription.PosSale, DbType.Decimal);
        private readonly TableAdapterField m_SatSale = new(FieldsName.SatSale, FieldsDescription.SatSale, DbType.Decimal);
        private readonly TableAdapterField m_Status = new(FieldsName.Status, FieldsDescription.Status, DbType.Int32);
        private readonly TableAdapterField m_Source = new(FieldsName.Source, FieldsDescription.Source, DbType.Int32);
        private readonly TableAdapterField m_CreateDate = new(FieldsName.CreateDate, FieldsDescription.CreateDate, DbType.DateTime);
        private readonly TableAdapterField m_UserName = new(FieldsName.UserName, FieldsDescription.UserName, 50);

        /// <summary>
        /// Attaches the persistence handlers and starts Reasons as an empty list, so both
        /// after-handlers can iterate it even when no reason was added.
        /// </summary>
        public DocumentSaleReport() :
            base(Definition.TableName, UserField: false)
        {
            OnBeforeAdd += DocumentSaleReport_OnBeforeAdd;
            OnAfterAdd += DocumentSaleReport_OnAfterAdd;
            OnAfterUpdate += new TableAdapterEventHandler(DocumentSaleReport_OnAfterUpdate);
            Reasons = new List<DocumentSaleReportHist>();
        }
        /// <summary>
        /// Runs the default constructor first, so the copy has its own handlers and Reasons list
        /// before CopyBy fills it from the source document.
        /// </summary>
        public DocumentSaleReport(DocumentSaleReport document) : this()
         => CopyBy(document);

        /// <summary>
        /// Any CreateDate or UserName set by the caller is overwritten here, so on insert both come
        /// from the database server's date and the current connection's user.
        /// </summary>
        private void DocumentSaleReport_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            CreateDate = DataBaseAdapter.GetServerDate();
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Every reason, whatever its record state, takes this document's Id before SaveLines runs,
        /// so the saved history rows carry the Id of the row just added.
        /// </summary>
        private void DocumentSaleReport_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            // atualiza as mensagens de log para o documento de importação
            Reasons.ForEach(c => c.DocRefId = Id);
            SaveLines(Reasons);
        }

        private void DocumentSaleReport_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            // Only reasons whose StateRecord is not rsUnchanged are pointed at this Id. Unchanged
            // ones, such as rows loaded by FillReasons, keep the DocRefId they were read with,
            // which matched Id when loaded. SaveLines still receives the whole list.
            Reasons.Where(c => !eState.rsUnchanged.Equals(c.StateRecord)).ToList().ForEach(c => c.DocRefId = Id);
            SaveLines(Reasons);
        }

        /// <summary>
        /// Settable from outside, but it must not be null when an add or update completes, because
        /// both after-handlers call into it.
        /// </summary>
        public List<DocumentSaleReportHist> Reasons { get; set; }
        public int Id { get => m_Id.GetInt32(); set => m_Id.Value = value; }
        public int SaleReportId { get => m_SaleReportId.GetInt32(); set => m_SaleReportId.Value = value; }
        public int ContractId { get => m_ContractId.GetInt32(); set => m_ContractId.Value = value; }
        public int CompanySourceId { get => m_CompanySourceId.GetInt32(); set => m_CompanySourceId.Value = value; }
        public string ShopToken { get => m_ShopToken.GetString(); set => m_ShopToken.Value = value; }
        public int StoreId { get => m_StoreId.GetInt32(); set => m_StoreId.Value = value; }
        public string FantasyName { get => m_FantasyName.GetString(); set => m_FantasyName.Value = value; }
        public string CompanyName { get => m_CompanyName.GetString(); set => m_CompanyName.Value = value; }
        public string Cnpj { get => m_Cnpj.GetString(); set => m_Cnpj.Value = value; }
        public DateTime SaleDate { get => m_SaleDate.GetDateTime(); set => m_SaleDate.Value = value; }
        public decimal AuditedSale { get => m_AuditedSale.GetDecimal(); set => m_AuditedSale.Value = value; }
        public decimal InformedSale { get => m_InformedSale.GetDecimal(); set => m_InformedSale.Value = value; }
        public decimal ReductionSale { get => m_ReductionSale.GetDecimal(); set => m_ReductionSale.Value = value; }
        public decimal PosSale { get => m_PosSale.GetDecimal(); set => m_PosSale.Value = value; }
        public decimal SatSale { get => m_SatSale.GetDecimal(); set => m_SatSale.Value = value; }
        public int Status { get => m_Status.GetInt32(); set => m_Status.Value = value; }
        /// <summary>
        /// Casts the stored integer. A value with no matching enum member still casts without error
        /// and then matches none of the three Is* checks below.
        /// </summary>
        public Importations.ImportStatusEnum StatusEnum { get => (Importations.ImportStatusEnum)Status; set => Status = (int)value; }
        public int Source { get => m_Source.GetInt32(); set => m_Source.Value = value; }
        /// <summary>
        /// Same integer-cast view over Source; writing it stores the enum's underlying int.
        /// </summary>
        public ProductSaleReportSourceEnum SourceEnum { get => (ProductSaleReportSourceEnum)Source; set => Source = (int)value; }
        public DateTime CreateDate { get => m_CreateDate.GetDateTime(); set => m_CreateDate.Value = value; }
        public string UserName { get => m_UserName.GetString(); set => m_UserName.Value = value; }

        /// <summary>
        /// Each check compares StatusEnum with a single ImportStatusEnum member, so at most one of
        /// the three is true for a given Status.
        /// </summary>
        public bool IsWaintingImportation() => Importations.ImportStatusEnum.WaintingImportation.Equals(StatusEnum);
        public bool IsImported() => Importations.ImportStatusEnum.Imported.Equals(StatusEnum);
        public bool IsError() => Importations.ImportStatusEnum.Error.Equals(StatusEnum);

        public void FillReasons()
        {
            // Replaces the in-memory list instead of merging: reasons added but not yet saved are
            // dropped. The query matches history rows whose DocRefId equals the current Id, so
            // with Id still 0 it looks up DocRefId 0.
            Reasons = DBContractOne.GetAll<DocumentSaleReportHist>(new KeyValuePair<string, object>(DocumentSaleReportHist.FieldsName.DocRefId, Id));
        }

    }
}
