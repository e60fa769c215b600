/*
 * Stores one partner's share of a measurement as a table row and prepares it for billing. FillBy
 * builds a share from a single measurement line, working out totals, discount or gross-up,
 * quantity and currency. FillByHeader builds a share from the measurement header, taking the
 * partner, header discount and texts from it. Lines are child rows that are saved after every add
 * or update. Status moves from billing-allowed to billed through SetBilled, or to canceled through
 * CancelBilling. Cancelling also cancels the linked SAP sales order or draft, then the linked
 * billings or the measurement.
 */
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Factory;
using ContractOne.DI.Measurements;
using ContractOne.DI.Sbo;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Sbo.BusinessPartners;
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.Common.Verifications;
using Obberel.DI;
using Obberel.Framework;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ContractOne.DI.Contracts.Billings.Domain
{
    /// <summary>
    /// Only FillBy, FillByHeader, AddGrossUp, RecalcTotal and SetHeaderDiscInValueProvision write
    /// the amount fields. GetDocumentTotal returns ValueProvision and GetDocTotalToAllow returns
    /// the gross total minus both discounts.
    /// </summary>
    public class MeasurementApportionment : TableAdapter, IDocumentTotal, ICancelable, IDocumentTotalToAllow
    {
        /// <summary>
        /// Created in the constructor and used only by CancellSalesOrder, which loads and cancels
        /// the SAP order.
        /// </summary>
        private ContractOne.DI.Sbo.Interfaces.ISboRepository _sboRepository;
        public bool FutureDeliveyInvoice;

        private const decimal ONE_HUNDRED = 100;

        public struct Definition
        {
            /// <summary>
            /// The table name comes from the class name through Prefix.DefaultTableName, so
            /// renaming the class changes the table it maps to.
            /// </summary>
            public static readonly string TableName = Prefix.DefaultTableName(nameof(MeasurementApportionment));
        }

        public struct FieldsName
        {
            /// <summary>
            /// Column names match the property names through nameof, so a property rename also
            /// renames its column unless that entry is written as a literal.
            /// </summary>
            public static readonly string Id = nameof(Id);
            public static readonly string MeasurementId = nameof(MeasurementId);
            public static readonly string ContractLineId = nameof(ContractLineId);
            public static readonly string MeasurementLineId = nameof(MeasurementLineId);
            public static readonly string CardCode = nameof(CardCode);
            public static readonly string CardName = nameof(CardName);
            public static readonly string ItemCode = nameof(ItemCode);
            public static readonly string ItemName = nameof(ItemName);
            public static readonly string ContractId = nameof(ContractId);
            public static readonly string CompanyId = nameof(CompanyId);
            public static readonly string Quantity = nameof(Quantity);
            public static readonly string PriceUnit = nameof(PriceUnit);
            public static readonly string DocTotal = nameof(DocTotal);
            public static readonly string DocEntry = nameof(DocEntry);
            public static readonly string SalesOrderDocEntry = nameof(SalesOrderDocEntry);
            public static readonly string DueDate = nameof(DueDate);
            public static readonly string InstallmentId = nameof(InstallmentId);
            public static readonly string InstallmentSequence = nameof(InstallmentSequence);
            public static readonly string StatusId = nameof(StatusId);
            public static readonly string DateAdd = nameof(DateAdd);
            /// <summary>
            /// The only column name given as a literal: the UserCode property maps to a column
            /// named "User", not "UserCode".
            /// </summary>
            public static readonly string UserCode = "User";
            public static readonly string UserName = nameof(UserName);
            public static readonly string ValueProvision = nameof(ValueProvision);
            public static readonly string Comments = nameof(Comments);
            public static readonly string BillingId = nameof(BillingId);
            public static readonly string UsageId = nameof(UsageId);
            public static readonly string RepresentativeCode = nameof(RepresentativeCode);
            public static readonly string RepresentativeName = nameof(RepresentativeName);
            public static readonly string Header = nameof(Header);
            public static readonly string Footer = nameof(Footer);
            public static readonly string PreInvoiceStatusId = nameof(PreInvoiceStatusId);
            public static readonly string PaymentMethod = nameof(PaymentMethod);
            public static readonly string OrderNumber = nameof(OrderNumber);
            public static readonly string State1 = nameof(State1);
            public static readonly string DiscPercent = nameof(DiscPercent);
            public static readonly string DiscTotal = nameof(DiscTotal);
            public static readonly string AlternateNumber = nameof(AlternateNumber);
            public static readonly string GrossUpPercent = nameof(GrossUpPercent);
            public static readonly string GrossUpValue = nameof(GrossUpValue);
            public static readonly string UseGrossUp = nameof(UseGrossUp);
            public static readonly string ValueProvisionBeforeGrossUp = nameof(ValueProvisionBeforeGrossUp);
            public static readonly string TransId = nameof(TransId);
            public static readonly string Account = nameof(Account);
            public static readonly string WhsCode = nameof(WhsCode);
            public static readonly string BillingType = nameof(BillingType);
            public static readonly string HeaderDiscPerc = nameof(HeaderDiscPerc);
            public static readonly string HeaderDisc = nameof(HeaderDisc);
        }

        public struct FieldsDescription
        {
            /// <summary>
            /// Display labels are passed through i18n once, when the struct is first used, so they
            /// take the language active at that moment.
            /// </summary>
            public static readonly string Id = "Nº".i18n();
            public static readonly string MeasurementId = "Medição".i18n();
            public static readonly string ContractLineId = "Linha do Contrato".i18n();
            public static readonly string MeasurementLineId = "Linha da Medição".i18n();
            public static readonly string ContractId = "Contrato".i18n();
            public static readonly string CardCode = "Código do Parceiro".i18n();
            public static readonly string CardName = "Parceiro de Negócios".i18n();
            public static readonly string ItemCode = "Nº do Item".i18n();
            public static readonly string ItemName = "Descrição".i18n();
            public static readonly string StatusId = "Status".i18n();
            public static readonly string DateAdd = "Data de Adição".i18n();
            public static readonly string UserCode = "Nº Usuario".i18n();
            public static readonly string UserName = "Usuário".i18n();
            public static readonly string CompanyId = "Empresa".i18n();
            public static readonly string Quantity = "Quantidade".i18n();
            public static readonly string PriceUnit = "Preço Unitário".i18n();
            public static readonly string DocTotal = "Total Medido".i18n();
            public static readonly string DocEntry = "Nº da Provisão".i18n();
            public static readonly string SalesOrderDocEntry = "Pré Fatura".i18n();
            public static readonly string DueDate = "Vencimento".i18n();
            public static readonly string InstallmentId = "Parcela".i18n();
            public static readonly string InstallmentSequence = "Parcela de Origem".i18n();
            public static readonly string ValueProvision = "Valor a Provisionar".i18n();
            public static readonly string Comments = "Observações".i18n();
            public static readonly string BillingId = "Fatura".i18n();
            public static readonly string UsageId = "Utilização Padrão".i18n();
            public static readonly string RepresentativeCode = "Representante".i18n();
            public static readonly string RepresentativeName = "Nome Representante".i18n();
            public static readonly string Header = "Observações Iniciais".i18n();
            public static readonly string Footer = "Observações Finais".i18n();
            public static readonly string PreInvoiceStatusId = "Status Pré Fatura".i18n();
            public static readonly string PaymentMethod = "Forma de Pagamento".i18n();
            public static readonly string OrderNumber = "Nº do Pedido".i18n();
            public static readonly string State1 = "Estado".i18n();
            public static readonly string DiscPercent = "% Desconto".i18n();
            public static readonly string DiscTotal = "Descontos".i18n();
            public static readonly string AlternateNumber = "Nº Alternativo".i18n();
            public static readonly string GrossUpPercent = "% Gross Up".i18n();
            public static readonly string GrossUpValue = "Valor Gross Up".i18n();
            public static readonly string UseGrossUp = "Utiliza Gross Up".i18n();
            public static readonly string ValueProvisionBeforeGrossUp = "Valor a Prov. Antes Gross Up".i18n();
            public static readonly string TransId = "Nº Lançamento Contábil".i18n();
            public static readonly string Account = "Conta Contábil".i18n();
            public static readonly string WhsCode = "Depósito".i18n();
            public static readonly string BillingType = "Faturamento".i18n();
            public static readonly string HeaderDiscPerc = "% Desconto de Cabeçalho".i18n();
            public static readonly string HeaderDisc = "Desconto de Cabeçalho".i18n();
        }

        #region "Properties"

        /// <summary>
        /// Id is the only field built with the two trailing flags set to true. The other Int32
        /// columns use the short constructor.
        /// </summary>
        private readonly TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        private readonly TableAdapterField m_MeasurementId = new TableAdapterField(FieldsName.MeasurementId, FieldsDescription.MeasurementId, DbType.Int32);
        private readonly TableAdapterField m_StatusId = new TableAdapterField(FieldsName.StatusId, FieldsDescription.StatusId, DbType.Int32);
        private readonly TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        private readonly TableAdapterField m_CompanyId = new TableAdapterField(FieldsName.CompanyId, FieldsDescription.CompanyId, DbType.Int32);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, FieldsDescription.ItemCode, 40);
        private readonly TableAdapterField m_ItemName = new TableAdapterField(FieldsName.ItemName, FieldsDescription.ItemName, 200);
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        private readonly TableAdapterField m_SalesOrderDocEntry = new TableAdapterField(FieldsName.SalesOrderDocEntry, FieldsDescription.SalesOrderDocEntry, DbType.Int32);
        private readonly TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        private readonly TableAdapterField m_UserCode = new TableAdapterField(FieldsName.UserCode, FieldsDescription.UserCode, 50);
        private readonly TableAdapterField m_UserName = new TableAdapterField(FieldsName.UserName, FieldsDescription.UserName, 200);
        /// <summary>
        /// Amount columns keep six decimals. That matters because FillBy rounds DocTotal to two
        /// places but leaves ValueProvision unrounded.
        /// </summary>
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, FieldsDescription.Quantity, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_PriceUnit = new TableAdapterField(FieldsName.PriceUnit, FieldsDescription.PriceUnit, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_ValueProvison = new TableAdapterField(FieldsName.ValueProvision, FieldsDescription.ValueProvision, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsDescription.DueDate, DbType.Date);
        private readonly TableAdapterField m_InstallmentId = new TableAdapterField(FieldsName.InstallmentId, FieldsDescription.InstallmentId, DbType.Int32);
        private readonly TableAdapterField m_InstallmentSequence = new TableAdapterField(FieldsName.InstallmentSequence, FieldsDescription.InstallmentSequence, DbType.Int32);
        private readonly TableAdapterField m_ContractLineId = new TableAdapterField(FieldsName.ContractLineId, FieldsDescription.ContractLineId, DbType.Int32);
        private readonly TableAdapterField m_MeasurementLineId = new TableAdapterField(FieldsName.MeasurementLineId, FieldsDescription.MeasurementLineId, DbType.Int32);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 200);
        private readonly TableAdapterField m_BillingId = new TableAdapterField(FieldsName.BillingId, FieldsDescription.BillingId, DbType.Int32);
        private readonly TableAdapterField m_UsageId = new TableAdapterField(FieldsName.UsageId, FieldsDescription.UsageId, DbType.Int32);
        private readonly TableAdapterField m_RepresentativeCode = new TableAdapterField(FieldsName.RepresentativeCode, FieldsDescription.RepresentativeCode, 15);
        private readonly TableAdapterField m_RepresentativeName = new TableAdapterField(FieldsName.RepresentativeName, FieldsDescription.RepresentativeName, 200);
        /// <summary>
        /// Header and Footer are 4000-character columns that default to an empty string.
        /// SetHeaderAndFooter calls Contains on them directly.
        /// </summary>
        private readonly TableAdapterField m_Header = new TableAdapterField(FieldsName.Header, FieldsDescription.Header, DbType.String, 4000, "", false, false);
        private readonly TableAdapterField m_Footer = new TableAdapterField(FieldsName.Footer, FieldsDescription.Footer, DbType.String, 4000, "", false, false);
        private readonly TableAdapterField m_PreInvoiceStatusId = new TableAdapterField(FieldsName.PreInvoiceStatusId, FieldsDescription.PreInvoiceStatusId, DbType.Int32);
        private readonly TableAdapterField m_DiscPercent = new TableAdapterField(FieldsName.DiscPercent, FieldsDescription.DiscPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_DiscTotal = new TableAdapterField(FieldsName.DiscTotal, FieldsDescription.DiscTotal, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_GrossUpPercent = new TableAdapterField(FieldsName.GrossUpPercent, FieldsDescription.GrossUpPercent, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_GrossUpValue = new TableAdapterField(FieldsName.GrossUpValue, FieldsDescription.GrossUpValue, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_UseGrossUp = new TableAdapterField(FieldsName.UseGrossUp, FieldsDescription.UseGrossUp, DbType.Boolean);
        private readonly TableAdapterField m_ValueProvisionBeforeGrossUp = new TableAdapterField(FieldsName.ValueProvisionBeforeGrossUp, FieldsDescription.ValueProvisionBeforeGrossUp, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_TransId = new TableAdapterField(FieldsName.TransId, FieldsDescription.TransId, DbType.Int32);
        private readonly TableAdapterField m_Account = new TableAdapterField(FieldsName.Account, FieldsDescription.Account, 30);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, FieldsDescription.WhsCode, 20);
        private readonly TableAdapterField m_BillingType = new TableAdapterField(FieldsName.BillingType, FieldsDescription.BillingType, DbType.Int32);
        private readonly TableAdapterField m_HeaderDiscPerc = new TableAdapterField(FieldsName.HeaderDiscPerc, FieldsDescription.HeaderDiscPerc, DbType.Decimal, 18, 6);
        private readonly TableAdapterField m_HeaderDisc = new TableAdapterField(FieldsName.HeaderDisc, FieldsDescription.HeaderDisc, DbType.Decimal, 18, 6);

        /// <summary>
        /// Currency through Measurement are plain auto-properties with no TableAdapterField behind
        /// them. They are filled by FillBy and FillByHeader for use in memory.
        /// </summary>
        public string Currency { get; set; }
        public bool GenerateSalesOrderToOwner { get; set; }
        public BillingCalcParams BillCalcParams { get; set; }
        public string PrjCode { get; set; }
        public int Series { get; set; }
        public Measurement Measurement { get; set; }

        public int BillingId
        {
            get { return m_BillingId.GetInt32(); }
            set { m_BillingId.Value = value; }
        }

        public int Id
        {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        public int MeasurementId
        {
            get { return m_MeasurementId.GetInt32(); }
            set { m_MeasurementId.Value = value; }
        }

        public int ContractId
        {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        public int CompanyId
        {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        public int InstallmentId
        {
            get { return m_InstallmentId.GetInt32(); }
            set { m_InstallmentId.Value = value; }
        }

        public string CardCode
        {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        public string CardName
        {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        /// <summary>
        /// ItemCode and ItemName have private setters and are assigned only in FillBy, so records
        /// built by FillByHeader leave them unset.
        /// </summary>
        public string ItemCode
        {
            get { return m_ItemCode.GetString(); }
            private set { m_ItemCode.Value = value; }
        }

        public string ItemName
        {
            get { return m_ItemName.GetString(); }
            private set { m_ItemName.Value = value; }
        }

        public int StatusId
        {
            get { return m_StatusId.GetInt32(); }
            set { m_StatusId.Value = value; }
        }

        /// <summary>
        /// All status checks below compare this enum view of StatusId, so setting either property
        /// changes both.
        /// </summary>
        public MeasurementApportionmentStatusEnum StatusEnum
        {
            get { return (MeasurementApportionmentStatusEnum)StatusId; }
            set { StatusId = value.To<int>(); }
        }

        public int UsageId
        {
            get { return m_UsageId.GetInt32(); }
            set { m_UsageId.Value = value; }
        }

        /// <summary>
        /// Adjusted step by step: FillBy and AddGrossUp subtract discounts, RecalcTotal rebuilds it
        /// from Lines, and SetHeaderDiscInValueProvision subtracts HeaderDisc.
        /// </summary>
        public decimal ValueProvision
        {
            get { return m_ValueProvison.GetDecimal(); }
            private set { m_ValueProvison.Value = value; }
        }

        public DateTime DateAdd
        {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        public string UserCode
        {
            get { return m_UserCode.GetString(); }
            private set { m_UserCode.Value = value; }
        }

        public string UserName
        {
            get { return m_UserName.GetString(); }
            set { m_UserName.Value = value; }
        }

        public string Comments
        {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }

        /// <summary>
        /// Quantity, PriceUnit and DocTotal can only be set internally, so outside code reads them
        /// but changes them only through FillBy or RecalcTotal.
        /// </summary>
        public decimal Quantity
        {
            get { return m_Quantity.GetDecimal(); }
            private set { m_Quantity.Value = value; }
        }

        public decimal PriceUnit
        {
            get { return m_PriceUnit.GetDecimal(); }
            private set { m_PriceUnit.Value = value; }
        }

        public decimal DocTotal
        {
            get { return m_DocTotal.GetDecimal(); }
            private set { m_DocTotal.Value = value; }
        }

        public int DocEntry
        {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        public int SalesOrderDocEntry
        {
            get { return m_SalesOrderDocEntry.GetInt32(); }
            set { m_SalesOrderDocEntry.Value = value; }
        }

        public DateTime DueDate
        {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }

        public int ContractLineId
        {
            get { return m_ContractLineId.GetInt32(); }
            set { m_ContractLineId.Value = value; }
        }

        public int MeasurementLineId
        {
            get { return m_MeasurementLineId.GetInt32(); }
            set { m_MeasurementLineId.Value = value; }
        }

        public int InstallmentSequence
        {
            get { return m_InstallmentSequence.GetInt32(); }
            set { m_InstallmentSequence.Value = value; }
        }

        public string RepresentativeCode
        {
            get { return m_RepresentativeCode.GetString(); }
            set { m_RepresentativeCode.Value = value; }
        }

        public string RepresentativeName
        {
            get { return m_RepresentativeName.GetString(); }
            set { m_RepresentativeName.Value = value; }
        }

        public string Header
        {
            get { return m_Header.GetString(); }
            set { m_Header.Value = value; }
        }

        public string Footer
        {
            get { return m_Footer.GetString(); }
            set { m_Footer.Value = value; }
        }

        public int PreInvoiceStatusId
        {
            get { return m_PreInvoiceStatusId.GetInt32(); }
            set { m_PreInvoiceStatusId.Value = value; }
        }

        /// <summary>
        /// Enum view of PreInvoiceStatusId. CheckApproval reads it to decide whether cancelling
        /// goes through the draft or the real order.
        /// </summary>
        public PreInvoiceStatusEnum PreInvoiceStatusEnum
        {
            get { return (PreInvoiceStatusEnum)PreInvoiceStatusId; }
            set { PreInvoiceStatusId = (int)value; }
        }

        public decimal DiscPercent
        {
            get { return m_DiscPercent.GetDecimal(); }
            set { m_DiscPercent.Value = value; }
        }

        public decimal DiscTotal
        {
            get { return m_DiscTotal.GetDecimal(); }
            set { m_DiscTotal.Value = value; }
        }

        public decimal GrossUpPercent
        {
            get { return m_GrossUpPercent.GetDecimal(); }
            set { m_GrossUpPercent.Value = value; }
        }

        public decimal GrossUpValue
        {
            get { return m_GrossUpValue.GetDecimal(); }
            set { m_GrossUpValue.Value = value; }
        }

        public bool UseGrossUp
        {
            get { return m_UseGrossUp.GetBoolean(); }
            set { m_UseGrossUp.Value = value; }
        }

        public decimal ValueProvisionBeforeGrossUp
        {
            get { return m_ValueProvisionBeforeGrossUp.GetDecimal(); }
            set { m_ValueProvisionBeforeGrossUp.Value = value; }
        }

        public int TransId
        {
            get { return m_TransId.GetInt32(); }
            set { m_TransId.Value = value; }
        }

        public string Account
        {
            get { return m_Account.GetString(); }
            set { m_Account.Value = value; }
        }

        public string WhsCode
        {
            get { return m_WhsCode.GetString(); }
            set { m_WhsCode.Value = value; }
        }

        public int BillingType
        {
            get { return m_BillingType.GetInt32(); }
            set { m_BillingType.Value = value; }
        }

        /// <summary>
        /// FillBy copies this from the measurement line. FillByHeader sets it only when the
        /// measurement's source check passes.
        /// </summary>
        public BillingTypeEnum BillingTypeEnum
        {
            get { return (BillingTypeEnum)BillingType; }
            set { BillingType = (int)value; }
        }

        public decimal HeaderDiscPerc
        {
            get { return m_HeaderDiscPerc.GetDecimal(); }
            set { m_HeaderDiscPerc.Value = value; }
        }

        public decimal HeaderDisc
        {
            get { return m_HeaderDisc.GetDecimal(); }
            set { m_HeaderDisc.Value = value; }
        }

        /// <summary>
        /// PaymentMethod, OrderNumber and State1 have entries in FieldsName and FieldsDescription
        /// but no TableAdapterField here. They are held only as plain properties.
        /// </summary>
        public string PaymentMethod { get; set; }

        public int OrderNumber { get; set; }

        public string State1 { get; set; }

        #endregion

        /// <summary>
        /// Hooks are registered here so every add stamps the user name, and every add or update
        /// saves Lines. Lines starts as an empty list so those hooks never iterate null.
        /// </summary>
        public MeasurementApportionment()
            : base(Definition.TableName, isMultiDbSupport: true)
        {
            _sboRepository = new Sbo.SboRepository();
            OnBeforeAdd += MeasurementApportionment_OnBeforeAdd;
            OnAfterAdd += MeasurementApportionment_OnAfterAdd;
            OnAfterUpdate += MeasurementApportionment_OnAfterUpdate;

            Lines = new List<MeasurementApportionmentLine>();
        }

        /// <summary>
        /// Updating the header row also re-saves all lines. CancelBilling's Update therefore writes
        /// the lines as well.
        /// </summary>
        private void MeasurementApportionment_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        private void MeasurementApportionment_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            SaveLines();
        }

        /// <summary>
        /// Replaces Lines with the stored rows whose parent key equals Id, discarding any unsaved
        /// lines in memory. Id must already be loaded.
        /// </summary>
        public void FillLines()
        {
            Lines = DBContractOne.GetAll<MeasurementApportionmentLine>(
                   new KeyValuePair<string, object>(MeasurementApportionmentLine.FieldsName.MeasurementApportionmentId, Id)
               );
        }

        /// <summary>
        /// Called from the after-add and after-update hooks. Each line is stamped with the Id this
        /// record holds at that point before the list goes to the base SaveLines.
        /// </summary>
        private void SaveLines()
        {
            Lines.ForEach(c => c.MeasurementApportionmentId = Id);
            SaveLines(Lines);
        }

        /// <summary>
        /// Runs only before an add, so updates keep the user name recorded at creation.
        /// </summary>
        private void MeasurementApportionment_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            SetUser();
        }

        /// <summary>
        /// The constructor chained through this() first registers the hooks and creates an empty
        /// Lines list. CopyBy then copies from the given record.
        /// </summary>
        public MeasurementApportionment(MeasurementApportionment pMeasurementApportionment)
            : this()
        {
            CopyBy(pMeasurementApportionment);
        }

        public List<MeasurementApportionmentLine> Lines { get; set; }

        /// <summary>
        /// Only UserName is taken from the connection. UserCode is never assigned in this class.
        /// </summary>
        private void SetUser()
        {
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        /// <summary>
        /// Builds the share from one measurement line. The line total (or the total after the
        /// owner-guaranteed value) is multiplied by apportionment.Percentage / 100, then either the
        /// installment discount or gross-up is applied. For example, 40 percent of a 1234.567 total
        /// gives 493.8268: DocTotal becomes 493.83 and ValueProvision stays 493.8268. A 10 percent
        /// discount then gives DiscTotal 49.383 and ValueProvision 444.4438.
        /// </summary>
        public void FillBy(Measurement measurement,
                           MeasurementLine measurementLine,
                           Apportionment apportionment,
                           Contract contract,
                           Settings.Setting setting,
                           DateTime serverDate)
        {

            // The stored card name is whatever BusinessPartnerNameHelper returns for the settings,
            // the current company database and the apportionment's partner. It is not simply
            // apportionment.CardName.
            var currentDBConnectionName = Connection.Instance.ConnectionParameter.CompanyDb;
            var cardCode = apportionment.CardCode;
            var cardName = apportionment.CardName;
            var newCardName = BusinessPartnerNameHelper.GetClientCardName(setting, currentDBConnectionName, cardCode, cardName);

            DateAdd = serverDate;
            MeasurementId = measurement.Id;
            ContractLineId = measurementLine.ContractLineId;
            MeasurementLineId = measurementLine.Id;
            CardCode = cardCode;
            CardName = newCardName;
            ContractId = measurement.ContractId;
            CompanyId = apportionment.CompanyId;
            UseGrossUp = measurementLine.UseGrossUp;

            var percent = apportionment.Percentage;

            // When the line counts the owner-guaranteed value, that reduced total is both the base
            // for the percentage and the unit price. Otherwise the measurement total is the base
            // and the apportionment's own unit price is used.
            if (measurementLine.ConsiderGuaranteedOwnerValueInOrder)
            {
                // Only DocTotal is rounded to two places. ValueProvision keeps full precision, so
                // the two can differ in the third decimal and beyond.
                DocTotal = Math.Round(percent * (measurementLine.TotalAfterGuaranteedOwnerValue / 100), 2);
                ValueProvision = percent * (measurementLine.TotalAfterGuaranteedOwnerValue / 100);
                PriceUnit = measurementLine.TotalAfterGuaranteedOwnerValue;
            }
            else
            {
                DocTotal = Math.Round(percent * (measurementLine.MeasurementTotal / 100), 2);
                ValueProvision = percent * (measurementLine.MeasurementTotal / 100);
                PriceUnit = apportionment.PriceUnit;
            }

            DueDate = measurement.DueDate;
            InstallmentId = measurement.InstallmetId;
            TransId = measurement.TransId;
            Account = measurement.Account;
            StatusEnum = MeasurementApportionmentStatusEnum.BillingAllowed;
            // PriceUnit must already be set here, because CalcQuantity divides DocTotal by it. For
            // example, DocTotal 493.83 over PriceUnit 98.766 gives Quantity 5.
            Quantity = CalcQuantity(measurementLine);
            UsageId = apportionment.Usages;
            BillingTypeEnum = measurementLine.BillingTypeEnum;
            ItemCode = apportionment.ItemCode;
            // The alternative item name wins whenever it is not null or empty.
            ItemName = !Verify.IsNullOrEmpty(apportionment.AlternativeItemName) ? apportionment.AlternativeItemName : apportionment.ItemName;

            // Without gross-up, DiscTotal is DocTotal times the installment percent and is
            // subtracted from ValueProvision only. With gross-up, AddGrossUp subtracts the
            // discount from both ValueProvision and DocTotal, and DiscPercent and DiscTotal are
            // left unset.
            if (!UseGrossUp)
            {
                DiscPercent = measurementLine.DiscPercentInstallment;
                DiscTotal = DocTotal * (DiscPercent / 100);
                ValueProvision -= DiscTotal;
            }
            else
                AddGrossUp(measurementLine, apportionment);

            // If the apportionment's partner is the contract's partner, the contract currency is
            // used. Otherwise the partner's own currency is looked up.
            Currency = GetCurrency(apportionment, contract);

            // && binds tighter than ||. Billing by calculation always takes this branch, while
            // billing with installments takes it only when the setting to consider the calculated
            // quantity is off. The branch collapses the line to one unit priced at DocTotal, after
            // any gross-up adjustment.
            if (measurementLine.IsBillingByCalculation() ||
                measurementLine.IsBillingWithInstallments() &&
                !setting.ConsiderCalculatedQuantityWhenReleasing)
            {
                PriceUnit = DocTotal;
                Quantity = decimal.One;
            }

            PrjCode = measurementLine.PrjCode;
            WhsCode = apportionment.WhsCode;

        }

        /// <summary>
        /// Builds a header-level share with no item, quantity or unit price. ValueProvision is not
        /// computed here. The last step only subtracts HeaderDisc from whatever ValueProvision
        /// already holds. RecalcTotal later sets ValueProvision to DocTotal − DiscTotal without
        /// HeaderDisc, so the order of the two calls decides whether the header discount stays
        /// applied.
        /// </summary>
        public void FillByHeader(Measurement measurement,
            Apportionment apportionment,
            Contract contract,
            int installmentSequence,
            Settings.Setting setting,
            DateTime serverDate)
        {
            DateAdd = serverDate;
            Measurement = measurement;
            MeasurementId = measurement.Id;
            ContractId = measurement.ContractId;
            CompanyId = apportionment.CompanyId;
            DueDate = measurement.DueDate;
            TransId = measurement.TransId;
            Account = measurement.Account;
            StatusEnum = MeasurementApportionmentStatusEnum.BillingAllowed;
            InstallmentSequence = installmentSequence;
            Header = contract.Header;
            Footer = contract.Footer;

            // The header discount is copied only when the measurement's source check passes. In
            // every other case HeaderDisc stays at its current value and
            // SetHeaderDiscInValueProvision subtracts that.
            if (measurement.IsSourceMedicao())
            {
                HeaderDiscPerc = measurement.DiscPrcnt;
                HeaderDisc = measurement.DiscTotal;
            }

            if (measurement.IsSourceMedicao())
                BillingTypeEnum = BillingTypeEnum.Measurement;

            // For owner-guaranteed or owner-sourced measurements, the partner comes from the
            // measurement and the sales order is flagged for the owner. The currency, however, is
            // still looked up from the apportionment's partner.
            if (measurement.IsGuaranteedTypeOwner() || measurement.IsPartnerSourceOwner())
            {
                var currentDBConnectionName = Connection.Instance.ConnectionParameter.CompanyDb;
                var cardCode = measurement.CardCode;
                var newCardName = BusinessPartnerNameHelper.GetClientCardName(setting, currentDBConnectionName, cardCode, measurement.CardName);
                GenerateSalesOrderToOwner = true;
                CardCode = cardCode;
                CardName = newCardName;
                Currency = new BusinessPartnerService().GetCurrencyByPartner(apportionment.CardCode);
            }
            else
            {
                var currentDBConnectionName = Connection.Instance.ConnectionParameter.CompanyDb;
                // UsePartnerFromMeasurement switches both code and name together, so the stored
                // pair always comes from the same source.
                var cardCode = (measurement.UsePartnerFromMeasurement ? measurement.CardCode : apportionment.CardCode);
                var cardName = (measurement.UsePartnerFromMeasurement ? measurement.CardName : apportionment.CardName);
                var newCardName = BusinessPartnerNameHelper.GetClientCardName(setting, currentDBConnectionName, cardCode, cardName);

                GenerateSalesOrderToOwner = false;
                CardCode = cardCode;
                CardName = newCardName;
                Currency = GetCurrency(apportionment, contract);
            }

            SetHeaderDiscInValueProvision();
        }
        /// <summary>
        /// Returns the net provision amount, after line discounts and any header discount, not the
        /// gross DocTotal.
        /// </summary>
        public decimal GetDocumentTotal()
        {
            return ValueProvision;
        }

        /// <summary>
        /// Rebuilt from the stored parts rather than read from ValueProvision. With DocTotal
        /// 493.83, DiscTotal 49.383 and no header discount it returns 444.447, while ValueProvision
        /// from FillBy holds 444.4438 because it was never rounded.
        /// </summary>
        public decimal GetDocTotalToAllow() => DocTotal - DiscTotal - HeaderDisc;

        /// <summary>
        /// Removes this share's part of the line's gross-up from DocTotal, works out the
        /// installment discount on that base, and records the pre-gross-up provision. For example,
        /// line gross-up 200 at 40 percent gives 80, the base is 493.83 − 80 = 413.83, and a 10
        /// percent discount gives 41.383. ValueProvisionBeforeGrossUp becomes 372.447,
        /// ValueProvision becomes 452.4438 and DocTotal becomes 452.447.
        /// </summary>
        private void AddGrossUp(MeasurementLine measurementLine, Apportionment apportionment)
        {
            // FillBy calls this only when UseGrossUp is true. The guard keeps any other caller
            // from changing totals on a share without gross-up.
            if (!UseGrossUp)
                return;

            var grossUpValue = measurementLine.GrossUpValue * (apportionment.Percentage / 100);
            var docTotal = this.DocTotal - grossUpValue;
            var discTotal = docTotal * (measurementLine.DiscPercentInstallment / 100);

            ValueProvisionBeforeGrossUp = docTotal - discTotal;
            GrossUpPercent = measurementLine.GrossUpPercent;
            GrossUpValue = grossUpValue;
            ValueProvision -= discTotal;
            DocTotal -= discTotal;
        }

        /// <summary>
        /// The billed check runs first, so a record that is already billed reports that message
        /// rather than the "not released" one. Any status other than billing-allowed throws.
        /// </summary>
        public void AssertBillingAllowed()
        {
            if (IsProvisioningPayment())
                throw new Exception("O Documento Nº{0}, do contrato Nº{1} já foi faturado.".i18n(Id, ContractId));

            if (!IsAllowedToBilling())
                throw new Exception("O Documento Nº{0}, do contrato Nº{1} não está liberado para faturar".i18n(Id, ContractId));
        }

        public bool IsAllowedToBilling()
        {
            return StatusEnum == MeasurementApportionmentStatusEnum.BillingAllowed;
        }

        public bool IsCanceled => StatusEnum == MeasurementApportionmentStatusEnum.Canceled;

        public bool IsProvisioningPayment()
        {
            return StatusEnum == MeasurementApportionmentStatusEnum.PaymentProvisioned; ;
        }

        /// <summary>
        /// Reloads the record from the table, then returns at once if it is already canceled, so
        /// repeated calls do nothing. If a sales order is linked, it refuses when the linked
        /// billing exists and is not canceled. Otherwise it cancels the draft or the order. It then
        /// marks this record canceled and saves it. Finally it cancels either the parent
        /// measurement, when no billing matches BillingId, or each matching billing.
        /// </summary>
        public void CancelBilling(bool cancelOnDocDate = false, bool itsRefund = false)
        {
            GetByKey();

            if (IsCanceled) return;

            var billing = DBContractOne.GetAll<Billing>(
                new KeyValuePair<string, object>(Billing.FieldsName.Id, BillingId));

            if (HasSalesOrderAtached())
            {
                // FirstOrDefault returns null when no billing matches, and ?? true treats that as
                // canceled. So the exception is thrown only for an existing, non-canceled billing.
                if (!(billing.FirstOrDefault(c => c.Id == BillingId)?.IsCanceled ?? true))
                    throw new Exception(("Não é possível cancelar pré-fatura. {0}" +
                                        "Foi realizado faturamento parcial da medição vinculada ao registro selecionado. {0}" +
                                        "Necessário cancelar todas as faturadas vinculadas a medição do registro selecionado.").i18n(Environment.NewLine));

                // A pending or disapproved pre-invoice is cancelled as a draft order. Any other
                // pre-invoice status cancels the real sales order.
                if (CheckApproval())
                    new DraftDocumentSboService().CancelDraftDocument(SalesOrderDocEntry, BoObjectTypes.oOrders);
                else
                    CancellSalesOrder();
            }

            // The status is saved before the billings or measurement are cancelled. If one of
            // those later calls throws, this record is already stored as canceled.
            StatusEnum = MeasurementApportionmentStatusEnum.Canceled;
            Update();

            if (billing.IsEmpty())
            {
                var measurement = DBContractOne.GetByKey<Measurement>(MeasurementId);
                // The in-memory reason id is handed to the measurement before its CancelBilling
                // runs. This class does not store it in any column.
                measurement.DefaultReasonIdToCancelInMemory = DefaultReasonIdToCancelInMemory;
                measurement.CancelBilling(cancelOnDocDate, itsRefund);
            }

            billing.ForEach(c =>
            {
                // Each billing receives this record's justification text before being cancelled.
                c.U_TX_Just = U_TX_Just;
                c.CancelBilling(cancelOnDocDate, itsRefund);
            });
        }

        /// <summary>
        /// Closed or already cancelled orders are left as they are. Only an open, non-cancelled
        /// order is sent to the repository's Cancel, with the given error text.
        /// </summary>
        private void CancellSalesOrder()
        {
            var order = _sboRepository.GetByKey(BoObjectTypes.oOrders, SalesOrderDocEntry);

            if (order.DocumentStatus == BoStatus.bost_Close)
                return;

            if (order.Cancelled == BoYesNoEnum.tYES)
                return;

            _sboRepository.Cancel(order, "Erro ao cancelar documento no SAP.");
        }
        /// <summary>
        /// Plain in-memory values supplied by the caller of CancelBilling and passed on to the
        /// billings and to the measurement.
        /// </summary>
        public string U_TX_Just { get; set; }
        public int DefaultReasonIdToCancelInMemory { get; set; }

        /// <summary>
        /// A SalesOrderDocEntry of zero means no sales order is linked. The int is compared against
        /// decimal zero, which gives the same result.
        /// </summary>
        private bool HasSalesOrderAtached()
        {
            return SalesOrderDocEntry != Decimal.Zero;
        }

        /// <summary>
        /// Only changes the in-memory status and billing link. Nothing is written until Update is
        /// called, which also re-saves Lines through the after-update hook.
        /// </summary>
        internal void SetBilled(int billintId)
        {
            StatusEnum = MeasurementApportionmentStatusEnum.PaymentProvisioned;
            BillingId = billintId;
        }

        /// <summary>
        /// Rebuilds the totals from Lines. For example, line totals 100 and 50 with discounts 10
        /// and 0 give DocTotal 150, DiscTotal 10 and ValueProvision 140. Any header discount or
        /// gross-up applied earlier is overwritten.
        /// </summary>
        internal void RecalcTotal()
        {
            DocTotal = Lines.Sum(c => c.LineTotal);
            DiscTotal = Lines.Sum(c => c.DiscValue);
            ValueProvision = DocTotal - DiscTotal;
        }

        /// <summary>
        /// Not guarded against repeat calls: each call subtracts HeaderDisc again.
        /// </summary>
        internal void SetHeaderDiscInValueProvision() => ValueProvision -= HeaderDisc;

        /// <summary>
        /// True only for a pending or disapproved pre-invoice. An approved or unset status returns
        /// false.
        /// </summary>
        public bool CheckApproval()
        {
            return IsPreInvoiceStatusPending() || IsPreInvoiceStatusDisapproved();
        }

        public bool IsWaitingRelease() => StatusEnum == MeasurementApportionmentStatusEnum.WaitingRelease;

        public bool IsPreInvoiceStatusPending() => PreInvoiceStatusEnum.Pending.Equals(PreInvoiceStatusEnum);

        public bool IsPreInvoiceStatusApproved() => PreInvoiceStatusEnum.Approved.Equals(PreInvoiceStatusEnum);

        public bool IsPreInvoiceStatusDisapproved() => PreInvoiceStatusEnum.Disapproved.Equals(PreInvoiceStatusEnum);

        /// <summary>
        /// Replaces the billing-reference placeholder with the given date's month and year, and the
        /// due-date placeholder with DueDate's. The month has no leading zero, so month 3 becomes
        /// "3/" followed by the year. Placeholders are replaced only once per call, and text
        /// already replaced is not touched again.
        /// </summary>
        public void SetHeaderAndFooter(DateTime currentDate)
        {
            if (Header.Contains("{RefDataFaturamento}"))
                Header = Header.Replace("{RefDataFaturamento}", currentDate.Month.ToString() + "/" + currentDate.Year.ToString());

            if (Footer.Contains("{RefDataFaturamento}"))
                Footer = Footer.Replace("{RefDataFaturamento}", currentDate.Month.ToString() + "/" + currentDate.Year.ToString());

            if (Header.Contains("{RefDataVencimento}"))
                Header = Header.Replace("{RefDataVencimento}", DueDate.Month.ToString() + "/" + DueDate.Year.ToString());

            if (Footer.Contains("{RefDataVencimento}"))
                Footer = Footer.Replace("{RefDataVencimento}", DueDate.Month.ToString() + "/" + DueDate.Year.ToString());
        }

        /// <summary>
        /// Compares partner codes exactly with Equals. Only the apportionment's partner differing
        /// from the contract's leads to the per-partner currency lookup.
        /// </summary>
        private string GetCurrency(Apportionment apportionment, Contract contract)
        {
            if (contract.CardCode.Equals(apportionment.CardCode))
                return contract.Currency;
            else
            {
                var currency = new BusinessPartnerService().GetCurrencyByPartner(apportionment.CardCode);
                return currency;
            }
        }

        /// <summary>
        /// Any unit price of zero or less falls back to a quantity of one instead of dividing.
        /// </summary>
        private decimal CalcQuantity(MeasurementLine msrLine)
        {
            return PriceUnit > decimal.Zero ? DocTotal / PriceUnit : decimal.One;
        }

        public bool IsBillingMeasurement() => BillingTypeEnum.Measurement.Equals(BillingTypeEnum);
    }
}
