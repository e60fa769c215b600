/*
 * Maps one product sale report row to its table through TableAdapterField columns, and keeps its
 * list of attachment rows in step with it. The constructor hooks the base class save and remove
 * events. Before an add or update, the record is validated and stamped with the connection's user
 * name; on add it also gets the server date. After either save, every attachment is pointed at
 * this report's Id, and those whose StateRecord is not None go to SaveLines. Removal is refused
 * unless the status is Active. Status, source and type are stored as integers and read back
 * through enum wrappers, which the Is* predicates and Validate rely on.
 */
#region using

using ContractOne.Common.Localizations;
using Obberel.DI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ContractOne.DI.Archives;
using ContractOne.Common;
using ContractOne.DI.Factory;

#endregion

namespace ContractOne.DI.Undertakings.Products.ProductSaleReports
{
    public class ProductSaleReport : TableAdapter
    {
        #region table structure

        /// <summary>
        /// Table name built by Prefix.DefaultTableName and handed to the base constructor.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("ProductSaleReport");
        }

        /// <summary>
        /// Column names given to each TableAdapterField below.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string ContractId = "ContractId";
            public static readonly string ContractLineId = "ContractLineId";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string ItemName = "ItemName";
            public static readonly string SaleDate = "SaleDate";
            public static readonly string SaleValue = "SaleValue";
            public static readonly string MeasurementId = "MeasurementId";
            public static readonly string MeasurementLineId = "MeasurementLineId";
            public static readonly string Status = "Status";
            public static readonly string CreateDate = "CreateDate";
            public static readonly string UserName = "UserName";
            public static readonly string Source = "Source";
            public static readonly string DocEntryId = "DocEntryId";
            public static readonly string FantasyName = "FantasyName";
            public static readonly string RevenueTypeId = "RevenueTypeId";
            public static readonly string TransactionsNumber = "TransactionsNumber";
            public static readonly string ProductSaleReportType = "ProductSaleReportType";
        }

        /// <summary>
        /// Each label passes through i18n once, when the struct's static fields are initialized, so
        /// it keeps the translation active at that moment.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Código".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string ContractLineId = "Nº linha contrato".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string SaleDate = "Data da Venda".i18n();
            public static readonly string SaleValue = "Valor da Venda".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string MeasurementLineId = "Linha da Medição".i18n();
            public static readonly string Status = "Status".i18n();
            public static readonly string CreateDate = "Data de Cadastro".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string Source = "Origem".i18n();
            public static readonly string DocEntryId = "Cód. Doc. Entrada".i18n();
            public static readonly string FantasyName = "Nome Fantasia".i18n();
            public static readonly string RevenueTypeId = "Tipo de Receita".i18n();
            public static readonly string TransactionsNumber = "Nº de Transações".i18n();
            public static readonly string ProductSaleReportType = "Tipo de Inf. de Venda".i18n();
        }

        #endregion table structure

        #region fields table

        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, System.Data.DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, System.Data.DbType.Int32);
        /// <summary>
        /// Text columns take only a size argument: ItemCode 40, ItemName 200, UserName 50 and
        /// FantasyName 100.
        /// </summary>
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_SaleDate = new TableAdapterField(FieldsName.SaleDate, FieldsDescription.SaleDate, System.Data.DbType.DateTime);
        /// <summary>
        /// SaleValue is the one decimal column, declared with 18 and 2, the same arguments as in
        /// ProductSaleReportNotImported.
        /// </summary>
        private readonly TableAdapterField m_SaleValue = new TableAdapterField(FieldsName.SaleValue, FieldsDescription.SaleValue, System.Data.DbType.Decimal, 18, 2);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_Status = new TableAdapterField(FieldsName.Status, FieldsDescription.Status, System.Data.DbType.Int32);
        private readonly TableAdapterField m_CreateDate = new TableAdapterField(FieldsName.CreateDate, FieldsDescription.CreateDate, System.Data.DbType.DateTime);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 50);
        private readonly TableAdapterField m_Source = new TableAdapterField(FieldsName.Source, FieldsDescription.Source, System.Data.DbType.Int32);
        private readonly TableAdapterField m_DocEntryId = new TableAdapterField(FieldsName.DocEntryId, FieldsDescription.DocEntryId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_FantasyName = new TableAdapterField(FieldsName.FantasyName, FieldsDescription.FantasyName, 100);
        private readonly TableAdapterField m_RevenueTypeId = new TableAdapterField(FieldsName.RevenueTypeId, FieldsDescription.RevenueTypeId, System.Data.DbType.Int32);
        private readonly TableAdapterField m_TransactionsNumber = new TableAdapterField(FieldsName.TransactionsNumber, FieldsDescription.TransactionsNumber, System.Data.DbType.Int32);
        private readonly TableAdapterField m_ProductSaleReportType = new TableAdapterField(FieldsName.ProductSaleReportType, FieldsDescription.ProductSaleReportType, System.Data.DbType.Int32);
        #endregion

        #region construct

        /// <summary>
        /// The handlers are attached here, so every instance, whether new or loaded, validates and
        /// stamps itself on save and guards its removal.
        /// </summary>
        public ProductSaleReport() : base(Definition.TableName, true)
        {
            // The list starts empty rather than null, so the after-save handler has a list to walk
            // even when FillAttchments is never called.
            this.Attchments = new List<ProductSaleReportAtach>();

            // The before-add and before-update handlers carry "Line" in their names but act on
            // this report.
            base.OnBeforeAdd += ProductSaleReportLine_OnBeforeAdd;
            base.OnBeforeUpdate += ProductSaleReportLine_OnBeforeUpdate;
            base.OnBeforeRemove += ProductSaleReport_OnBeforeRemove;

            base.OnAfterAdd += ProductSaleReport_OnAfterAdd;
            base.OnAfterUpdate += ProductSaleReport_OnAfterUpdate;

            // A new report is Active by default, so it passes the remove guard and IsActive until
            // its status is changed.
            this.StatusEnum = ProductSaleReportStatusEnum.Active;
        }

        #endregion

        #region atachments
        /// <summary>
        /// Replaces the list with every attachment row whose ProductSaleReportId equals the current
        /// Id. Call it once Id holds the report's value. Any unsaved changes in the previous list
        /// are dropped.
        /// </summary>
        public void FillAttchments()
        {
            this.Attchments = DBContractOne.GetAll<ProductSaleReportAtach>(
                new KeyValuePair<string, object>(ProductSaleReportAtach.FieldsName.ProductSaleReportId, this.Id));
        }
        #endregion

        #region events
        /// <summary>
        /// Update and add share one after-save path, so attachments are stamped and saved the same
        /// way in both cases.
        /// </summary>
        private void ProductSaleReport_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            ProductSaleReport__OnAfterSave(sender, e);
        }

        private void ProductSaleReport_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            ProductSaleReport__OnAfterSave(sender, e);
        }

        /// <summary>
        /// Runs after the report itself is saved, so the attachments take the report's Id as it
        /// stands at that point.
        /// </summary>
        private void ProductSaleReport__OnAfterSave(object sender, TableAdapterEventArgs e)
        {
            // Every attachment is stamped, including unchanged ones, before the filter below picks
            // what gets saved.
            this.Attchments.ForEach(c => c.ProductSaleReportId = this.Id);
            // Only records whose StateRecord differs from eState.None reach SaveLines, so
            // untouched attachments are not sent again.
            base.SaveLines<ProductSaleReportAtach>(this.Attchments.Where(c => c.StateRecord != eState.None).ToList());
        }

        /// <summary>
        /// Validate runs first, so a failing check throws before CreateDate and UserName are set.
        /// </summary>
        private void ProductSaleReportLine_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            this.Validate();

            // The date comes from the database server rather than the local clock.
            this.CreateDate = DataBaseAdapter.GetServerDate();
            this.UserName = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Update re-validates and overwrites UserName with the current connection user, but leaves
        /// CreateDate as it was set on add.
        /// </summary>
        private void ProductSaleReportLine_OnBeforeUpdate(object sender, TableAdapterEventArgs e)
        {
            this.Validate();
            this.UserName = Obberel.DI.Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Only an Active report can be removed. None, Closed and Provisioned all throw here.
        /// </summary>
        private void ProductSaleReport_OnBeforeRemove(object sender, TableAdapterEventArgs e)
        {
            if (!this.IsActive())
                throw new Exception("Informe de venda não está ativo");
        }
        #endregion

        #region property
        /// <summary>
        /// These two are plain auto-properties with no TableAdapterField behind them, unlike the
        /// column-backed properties that follow.
        /// </summary>
        public int CompanySourceId { get; set; }
        public string ShopToken { get; set; }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            set { m_ItemName.Value = value; }
        }

        public DateTime SaleDate
        {
            get { return m_SaleDate.GetDateTime(); }
            set { m_SaleDate.Value = value; }
        }

        public decimal SaleValue
        {
            get { return m_SaleValue.GetDecimal(); }
            set { m_SaleValue.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        public int MeasurementLineId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }

        public int Status
        {
            get { return m_Status.GetInt32(); }
            set { m_Status.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer to the enum and back. An integer with no matching member still
        /// casts without error, and then every IsActive/IsClosed/IsProvisioned check returns false.
        /// </summary>
        public ProductSaleReportStatusEnum StatusEnum
        {
            get { return (ProductSaleReportStatusEnum)this.Status; }
            set { this.Status = (int)value; }
        }

        public DateTime CreateDate
        {
            get { return m_CreateDate.GetDateTime(); }
            set { m_CreateDate.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        public int Source
        {
            get { return m_Source.GetInt32(); }
            set { m_Source.Value = value; }
        }

        /// <summary>
        /// Same integer-to-enum wrapping as StatusEnum, used by the IsSource* predicates.
        /// </summary>
        public ProductSaleReportSourceEnum SourceEnum
        {
            get { return (ProductSaleReportSourceEnum)this.Source; }
            set { this.Source = (int)value; }
        }

        public int DocEntryId
        {
            get { return m_DocEntryId.GetInt32(); }
            set { m_DocEntryId.Value = value; }
        }

        public string FantasyName
        {
            get { return m_FantasyName.GetString(); }
            set { m_FantasyName.Value = value; }
        }

        public int RevenueTypeId
        {
            get { return m_RevenueTypeId.GetInt32(); }
            set { m_RevenueTypeId.Value = value; }
        }

        public int TransactionsNumber
        {
            get { return m_TransactionsNumber.GetInt32(); }
            set { m_TransactionsNumber.Value = value; }
        }

        public int ProductSaleReportType
        {
            get { return m_ProductSaleReportType.GetInt32(); }
            set { m_ProductSaleReportType.Value = value; }
        }

        /// <summary>
        /// Same wrapping for the report type, read by IsByNone, IsByContract and IsByItem.
        /// </summary>
        public ProductSaleReportTypeEnum ProductSaleReportTypeEnum
        {
            get { return (ProductSaleReportTypeEnum)this.ProductSaleReportType; }
            set { this.ProductSaleReportType = (int)value; }
        }

        /// <summary>
        /// The after-save handler walks this list, so setting it to null makes ForEach throw after
        /// a save.
        /// </summary>
        public List<ProductSaleReportAtach> Attchments { get; set; }
        #endregion

        #region methods

        /// <summary>
        /// Checks run in a fixed order, and the first failure throws: ContractId, SaleDate,
        /// DocEntryId (ControlShop source only), RevenueTypeId, then the by-item checks. For
        /// example, a report with ContractId 5, a sale date, source ContractOne and RevenueTypeId 0
        /// fails at the revenue type check.
        /// </summary>
        public void Validate()
        {
            decimal zero = (decimal)0;
            // The int converts implicitly to decimal, so the Equals(decimal) overload compares
            // values; ContractId 0 is rejected.
            if (zero.Equals(ContractId))
                throw new Exception("Contrato não informado.".i18n());

            // A SaleDate equal to DateTime.MinValue counts as not given.
            if (DateTime.MinValue.Equals(SaleDate))
                throw new Exception("Data da venda não informada.".i18n());

            // DocEntryId is required only when the source is ControlShop; with a None or
            // ContractOne source, a DocEntryId of 0 passes.
            if (IsSourceControlShop() && zero.Equals(DocEntryId))
                throw new Exception("Doc. Entrada/Código da loja não informado.".i18n());

            zero = (decimal)0;
            // RevenueTypeId 0 is rejected, with a message pointing the user to a default revenue
            // type in the general parameters screen.
            if (zero.Equals(RevenueTypeId))
                throw new Exception("Tipo de receita não informado. Informe um tipo de receita no inf. de venda ou defina um tipo padrão na tela de Parâmetros Gerais -> Aba Geral".i18n());

            // Item-level checks come last, so contract-level errors are reported first.
            ValidateWhenIsByItem();
        }

        /// <summary>
        /// Public, so it can also be called alone. It returns at once unless the type is Item; for
        /// Contract or None, ContractLineId and ItemCode are not checked.
        /// </summary>
        public void ValidateWhenIsByItem()
        {
            if (!IsByItem()) return;

            decimal zero = (decimal)0;

            if (zero.Equals(ContractLineId))
                throw new Exception("Linha do contrato não informada.".i18n());

            // IsNullOrEmpty lets a whitespace-only item code through.
            if (string.IsNullOrEmpty(ItemCode))
                throw new Exception("Item não informado".i18n());
        }

        /// <summary>
        /// Sets the mode that IsByItem, and therefore ValidateWhenIsByItem, reads.
        /// </summary>
        public void SetTypeContract()
        {
            this.ProductSaleReportTypeEnum = ProductSaleReportTypeEnum.Contract;
        }

        public void SetTypeItem()
        {
            this.ProductSaleReportTypeEnum = ProductSaleReportTypeEnum.Item;
        }
        #endregion

        #region methods domain

        /// <summary>
        /// Each predicate compares the enum wrapper with Equals. Within a group, at most one
        /// returns true, and none does when the stored integer matches no member.
        /// </summary>
        public bool IsActive()
            => ProductSaleReportStatusEnum.Active.Equals(this.StatusEnum);

        public bool IsClosed()
            => ProductSaleReportStatusEnum.Closed.Equals(this.StatusEnum);

        public bool IsProvisioned()
            => ProductSaleReportStatusEnum.Provisioned.Equals(this.StatusEnum);

        public bool IsSourceNone()
            => ProductSaleReportSourceEnum.None.Equals(this.SourceEnum);

        public bool IsSourceContractOne()
            => ProductSaleReportSourceEnum.ContractOne.Equals(this.SourceEnum);

        public bool IsSourceControlShop()
            => ProductSaleReportSourceEnum.ControlShop.Equals(this.SourceEnum);

        public bool IsByNone()
            => ProductSaleReportTypeEnum.None.Equals(ProductSaleReportTypeEnum);

        public bool IsByContract()
            => ProductSaleReportTypeEnum.Contract.Equals(ProductSaleReportTypeEnum);

        public bool IsByItem()
            => ProductSaleReportTypeEnum.Item.Equals(ProductSaleReportTypeEnum);

        #endregion
    }
}
