/*
 * Holds one billing header row and its BillingLine rows, persisted through TableAdapter, and
 * drives the SAPbobsCOM documents built from it. A billing is filled from one or more measurement
 * apportionments of a single contract, each becoming a line. It can then be turned into a sales
 * order (InsertSalesOrder) or an outgoing invoice (PaymentProvision or PaymentProvisionGroup).
 * Each writes the returned DocEntry back to this row, and the invoice paths also write it to the
 * related installments. CancelBilling cancels the SAPbobsCOM document unless the call is a refund,
 * marks the row Canceled, and then cancels every measurement, other billing and apportionment tied
 * to its lines. The TableAdapter events wired in the constructor load lines after a select, stamp
 * and save them after an add, and record the user before an add.
 */
using ContractOne.Common;
using ContractOne.Common.Exeptions;
using ContractOne.Common.Localizations;
using ContractOne.DI.Factory;
using ContractOne.DI.Helpers;
using ContractOne.DI.Contracts.Billings.Interfaces;
using ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy;
using ContractOne.DI.Contracts.Billings.Services;
using ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Helpers;
using ContractOne.DI.Contracts.Measurements;
using ContractOne.DI.Settings;
using ContractOne.DI.Sbo.Interfaces;
using Newtonsoft.Json;
using Obberel.DI;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using ContractOne.DI.Sbo;
using ContractOne.DI.Measurements;
using ContractOne.DI.Contracts;
using Obberel.Framework;
using RestSharp;
using ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions.InvoiceBy;
using ContractOne.DI.Sbo.ApprovationSbo;
using ContractOne.DI.Settings.TaxModelUsers;
using static ContractOne.Common.Localizations.LanguageExtension;

namespace ContractOne.DI.Contracts.Billings.Domain {
    public class Billing : TableAdapter, IDocumentTotal, ICancelable, IDocumentTotalToAllow {

        /// <summary>
        /// Set only by Provision, from the approval service. It is a plain property with no
        /// TableAdapterField, so it is kept in memory only.
        /// </summary>
        public PreInvoiceStatusEnum PreInvoiceStatus { get; private set; }

        /// <summary>
        /// Runs after a select and reloads every BillingLine whose BillingId equals this Id. The
        /// Lines setter clears and refills the existing collection, so callers holding Lines see
        /// the reloaded rows.
        /// </summary>
        private void Billing_OnAfterSelect(object sender, TableAdapterEventArgs e) {
            Lines = new ObservableCollection<BillingLine>(DBContractOne.GetAll<BillingLine>(
                new KeyValuePair<string, object>(BillingLine.FieldsName.BillingId, Id))
            );
        }

        /// <summary>
        /// Runs once the header has been added, so each line gets the Id this billing holds at that
        /// point before SaveLines writes them. Lines added through AddBillingLine are saved only by
        /// this path.
        /// </summary>
        private void Billing_OnAfterAdd(object sender, TableAdapterEventArgs e) {
            foreach (var item in Lines) {
                item.BillingId = Id;
            }
            SaveLines(Lines);
        }

        /// <summary>
        /// Runs before the insert, so the stored UserName is the connection user at the time of the
        /// add. UserCode is not set here.
        /// </summary>
        private void Billing_OnBeforeAdd(object sender, TableAdapterEventArgs e) {
            SetUser();
        }

        /// <summary>
        /// Physical table name, built by Prefix.DefaultTableName and passed to the base
        /// constructor.
        /// </summary>
        public struct Definition {
            public static readonly string TableName = Prefix.DefaultTableName("Billing");
        }

        /// <summary>
        /// Column names used both by the TableAdapterField declarations and by the TableQuery
        /// filters below. PaymentMethod, State1, AlternateNumber and U_TX_Just have names here but
        /// no TableAdapterField in this class; their properties are plain auto-properties.
        /// </summary>
        public struct FieldsName {
            public static readonly string Id = "Id";
            public static readonly string CompanyId = "CompanyId";
            public static readonly string ContractId = "ContractId";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string UserCode = "User";
            public static readonly string UserName = "UserName";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string BillingStatusId = "BillingStatusId";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string DueDate = "DueDate";
            public static readonly string SequenceCode = "SequenceCode";
            public static readonly string SalesOrderDocEntry = "SalesOrderDocEntry";
            public static readonly string Comments = "Comments";
            public static readonly string RepresentativeCode = "RepresentativeCode";
            public static readonly string RepresentativeName = "RepresentativeName";
            public static readonly string PaymentMethod = "PaymentMethod";
            public static readonly string State1 = "State1";
            public static readonly string FutureDeliveyInvoice = "FutureDeliveyInvoice";
            public static readonly string AlternateNumber = "AlternateNumber";
            public static readonly string DiscTotal = "DiscTotal";
            public static readonly string TransId = "TransId";
            public static readonly string Account = "Account";
            public static readonly string HeaderDisc = "HeaderDisc";
            public static readonly string HeaderDiscPerc = "HeaderDiscPerc";
            public static readonly string Series = "Series";
            public static readonly string U_TX_Just = "U_TX_Just";
            public static readonly string DocCurrency = "DocCurrency";
            public static readonly string Rate = "Rate";
        }

        /// <summary>
        /// Localized labels for the same columns, resolved through i18n when the struct is first
        /// used.
        /// </summary>
        public struct FieldsDescription {
            public static readonly string Id = i18n("Nº");
            public static readonly string CompanyId = i18n("Empresa");
            public static readonly string ContractId= i18n("Contrato");
            public static readonly string DateAdd = i18n("Data de Adição");
            public static readonly string UserCode = i18n("Nº Usuario");
            public static readonly string UserName = i18n("Nome");
            public static readonly string CardCode = i18n("Nº Cliente");
            public static readonly string CardName = i18n("Nome Cliente");
            public static readonly string BillingStatusId = i18n("Status");
            public static readonly string DocTotal = i18n("Total do Faturamento");
            public static readonly string DocEntry = i18n("Nº da Nota");
            public static readonly string DueDate = i18n("Vencimento");
            public static readonly string SequenceCode = i18n("Código da Sequência");
            public static readonly string SalesOrderDocEntry = i18n("Pedido de venda");
            public static readonly string Comments = i18n("Observação");
            public static readonly string RepresentativeCode = i18n("Representante");
            public static readonly string RepresentativeName = i18n("Nome Representante");
            public static readonly string PaymentMethod = i18n("Forma de Pagamento");
            public static readonly string State1 = i18n("Estado");
            public static readonly string FutureDeliveyInvoice = i18n("NF de Entrega Futura");
            public static readonly string AlternateNumber = i18n("Nº Alternativo");
            public static readonly string DiscTotal = i18n("Descontos");
            public static readonly string TransId = i18n("Nº Lançamento Contábil");
            public static readonly string Account = i18n("Conta Contábil");
            public static readonly string HeaderDisc = i18n("Desconto de Cabeçalho");
            public static readonly string HeaderDiscPerc = i18n("% Desconto de Cabeçalho");
            public static readonly string Series = i18n("Série");
            public static readonly string DocCurrency = i18n("Moeda do sistema");
            public static readonly string Rate = i18n("Câmbio");
        }

        /// <summary>
        /// The three handlers are attached here, so any Billing built through this constructor,
        /// including the copy constructor, loads and saves its lines through the events.
        /// </summary>
        public Billing() : base(Definition.TableName, true) {
            OnBeforeAdd += Billing_OnBeforeAdd;
            OnAfterAdd += Billing_OnAfterAdd;
            OnAfterSelect += Billing_OnAfterSelect;
        }

        /// <summary>
        /// Chains to this() first so the event handlers exist before CopyBy copies the source
        /// billing.
        /// </summary>
        public Billing(Billing pBilling):this() {
            CopyBy(pBilling);
        }

        /// <summary>
        /// U_TX_Just and DefaultReasonIdToCancelInMemory are carried in memory only. CancelBilling
        /// passes them on to the measurements, and U_TX_Just also reaches the linked billings and
        /// apportionments.
        /// </summary>
        public string U_TX_Just { get; set; }
        public int DefaultReasonIdToCancelInMemory { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Id is an Int32 column of size 11 created with two extra true flags. Its value is what
        /// OnAfterAdd copies into each line's BillingId.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        public int Id {
            get { return m_Id.GetInt32(); }
            set { m_Id.Value = value; }
        }

        private TableAdapterField m_ContractId = new TableAdapterField(FieldsName.ContractId, FieldsDescription.ContractId, DbType.Int32);
        public int ContractId {
            get { return m_ContractId.GetInt32(); }
            set { m_ContractId.Value = value; }
        }

        private TableAdapterField m_DateAdd = new TableAdapterField(Billing.FieldsName.DateAdd, Billing.FieldsDescription.DateAdd, DbType.DateTime);
        public DateTime DateAdd {
            get { return m_DateAdd.GetDateTime(); }
            set { m_DateAdd.Value = value; }
        }

        private TableAdapterField m_UserCode = new TableAdapterField(Billing.FieldsName.UserCode, Billing.FieldsDescription.UserCode, 50);
        public string UserCode {
            get { return m_UserCode.GetString(); }
            private set { m_UserCode.Value = value; }
        }

        private TableAdapterField m_UserName = new TableAdapterField(Billing.FieldsName.UserName, Billing.FieldsDescription.UserName, 200);
        public string UserName {
            get { return m_UserName.GetString(); }
            private set { m_UserName.Value = value; }
        }

        private TableAdapterField m_BillingStatusId = new TableAdapterField(Billing.FieldsName.BillingStatusId, Billing.FieldsDescription.BillingStatusId, DbType.Int32);
        public int BillingStatusId {
            get { return m_BillingStatusId.GetInt32(); }
            set { m_BillingStatusId.Value = value; }
        }

        /// <summary>
        /// Casts the stored integer straight to the enum with no range check, so an unknown number
        /// gives an enum value that has no name.
        /// </summary>
        public BillingStatusEnum BillingStatusEnum {
            get { return (BillingStatusEnum) this.BillingStatusId; }
            set { this.BillingStatusId = value.To<int>(); }
        }

        /// <summary>
        /// Only UserName is written; UserCode keeps whatever value it already had.
        /// </summary>
        private void SetUser() {
            UserName = Connection.Instance.ConnectionParameter.UserName;
        }

        private TableAdapterField m_CardCode = new TableAdapterField(Billing.FieldsName.CardCode, Billing.FieldsDescription.CardCode, 20);
        public string CardCode {
            get { return m_CardCode.GetString(); }
            set { m_CardCode.Value = value; }
        }

        private TableAdapterField m_CardName = new TableAdapterField(Billing.FieldsName.CardName, Billing.FieldsDescription.CardName, 100);
        public string CardName {
            get { return m_CardName.GetString(); }
            set { m_CardName.Value = value; }
        }

        /// <summary>
        /// Gross billing total with 18 digits and 6 decimals. GetDocTotalToAllow subtracts line and
        /// header discounts from it.
        /// </summary>
        private TableAdapterField m_DocTotal = new TableAdapterField(Billing.FieldsName.DocTotal, Billing.FieldsDescription.DocTotal, DbType.Decimal, 18, 6);
        public decimal DocTotal {
            get { return m_DocTotal.GetDecimal(); }
            set { m_DocTotal.Value = value; }
        }

        private TableAdapterField m_CompanyId = new TableAdapterField(Billing.FieldsName.CompanyId, Billing.FieldsDescription.CompanyId, DbType.Int32);
        public int CompanyId {
            get { return m_CompanyId.GetInt32(); }
            set { m_CompanyId.Value = value; }
        }

        private TableAdapterField m_DocEntry = new TableAdapterField(Billing.FieldsName.DocEntry, Billing.FieldsDescription.DocEntry, DbType.Int32);
        public int DocEntry {
            get { return m_DocEntry.GetInt32(); }
            set { m_DocEntry.Value = value; }
        }

        /// <summary>
        /// Stored as DbType.Date, unlike DateAdd, which uses DateTime.
        /// </summary>
        private TableAdapterField m_DueDate = new TableAdapterField(Billing.FieldsName.DueDate, Billing.FieldsDescription.DueDate, DbType.Date);
        public DateTime DueDate {
            get { return m_DueDate.GetDateTime(); }
            set { m_DueDate.Value = value; }
        }

        /// <summary>
        /// Int16 column filled from the SeqCode of the tax model that GetSeqCodeToBill finds.
        /// </summary>
        private TableAdapterField m_SequenceCode = new TableAdapterField(Billing.FieldsName.SequenceCode, Billing.FieldsDescription.SequenceCode, DbType.Int16);
        public short SequenceCode {
            get { return m_SequenceCode.GetInt16(); }
            set { m_SequenceCode.Value = value; }
        }

        /// <summary>
        /// Zero means no sales order is linked. PaymentProvision and PaymentProvisionGroup use it
        /// to choose between building the invoice from the billing and building it from the sales
        /// order.
        /// </summary>
        private TableAdapterField m_SalesOrderDocEntry = new TableAdapterField(Billing.FieldsName.SalesOrderDocEntry, Billing.FieldsDescription.SalesOrderDocEntry, DbType.Int32);
        public int SalesOrderDocEntry {
            get { return m_SalesOrderDocEntry.GetInt32(); }
            set { m_SalesOrderDocEntry.Value = value; }
        }

        private TableAdapterField m_Comments = new TableAdapterField(Billing.FieldsName.Comments, Billing.FieldsDescription.Comments, 200);
        public string Comments {
            get { return m_Comments.GetString(); }
            set { m_Comments.Value = value; }
        }


        private readonly TableAdapterField m_RepresentativeCode = new TableAdapterField(Billing.FieldsName.RepresentativeCode, Billing.FieldsDescription.RepresentativeCode, 15);
        public string RepresentativeCode {
            get { return m_RepresentativeCode.GetString(); }
            set { m_RepresentativeCode.Value = value; }
        }

        private readonly TableAdapterField m_RepresentativeName = new TableAdapterField(Billing.FieldsName.RepresentativeName, Billing.FieldsDescription.RepresentativeName, 200);
        public string RepresentativeName {
            get { return m_RepresentativeName.GetString(); }
            set { m_RepresentativeName.Value = value; }
        }

        private readonly TableAdapterField m_FutureDeliveyInvoice = new TableAdapterField(Billing.FieldsName.FutureDeliveyInvoice, Billing.FieldsDescription.FutureDeliveyInvoice, DbType.Boolean);
        public bool FutureDeliveyInvoice {
            get { return m_FutureDeliveyInvoice.GetBoolean(); }
            set { m_FutureDeliveyInvoice.Value = value; }
        }

        private readonly TableAdapterField m_DiscTotal = new TableAdapterField(Billing.FieldsName.DiscTotal, Billing.FieldsDescription.DiscTotal, DbType.Decimal, 18, 6);
        public decimal DiscTotal {
            get { return m_DiscTotal.GetDecimal(); }
            set { m_DiscTotal.Value = value; }
        }

        private readonly TableAdapterField m_TransId = new TableAdapterField(Billing.FieldsName.TransId, Billing.FieldsDescription.TransId, DbType.Int32);
        /// <summary>
        /// Account-level transaction number for entries
        /// </summary>
        public int TransId {
            get { return m_TransId.GetInt32(); }
            set { m_TransId.Value = value; }
        }

        private readonly TableAdapterField m_Account = new TableAdapterField(Billing.FieldsName.Account, Billing.FieldsDescription.Account, 30);
        public string Account {
            get { return m_Account.GetString(); }
            set { m_Account.Value = value; }
        }

        private readonly TableAdapterField m_HeaderDisc = new TableAdapterField(Billing.FieldsName.HeaderDisc, Billing.FieldsDescription.HeaderDisc, DbType.Decimal, 18, 6);
        public decimal HeaderDisc {
            get { return m_HeaderDisc.GetDecimal(); }
            set { m_HeaderDisc.Value = value; }
        }

        private readonly TableAdapterField m_HeaderDiscPerc = new TableAdapterField(Billing.FieldsName.HeaderDiscPerc, Billing.FieldsDescription.HeaderDiscPerc, DbType.Decimal, 18, 6);
        public decimal HeaderDiscPerc {
            get { return m_HeaderDiscPerc.GetDecimal(); }
            set { m_HeaderDiscPerc.Value = value; }
        }

        private readonly TableAdapterField m_Series = new TableAdapterField(Billing.FieldsName.Series, Billing.FieldsDescription.Series, DbType.Int32);
        public int Series {
            get { return m_Series.GetInt32(); }
            set { m_Series.Value = value; }
        }

        private readonly TableAdapterField m_DocCurrency = new TableAdapterField(Billing.FieldsName.DocCurrency, Billing.FieldsDescription.DocCurrency, 30);
        public string DocCurrency {
            get { return m_DocCurrency.GetString(); }
            set { m_DocCurrency.Value = value; }
        }

        /// <summary>
        /// Declared without explicit precision, unlike the other decimal columns, which give 18 and
        /// 6.
        /// </summary>
        private readonly TableAdapterField m_Rate = new TableAdapterField(Billing.FieldsName.Rate, Billing.FieldsDescription.Rate, DbType.Decimal);
        public decimal Rate {
            get { return m_Rate.GetDecimal(); }
            set { m_Rate.Value = value; }
        }


        /// <summary>
        /// The collection instance never changes, because the field is readonly. The setter empties
        /// it and copies the given items in, so a null value throws from ToList.
        /// </summary>
        private readonly ObservableCollection<BillingLine> billingLines = new ObservableCollection<BillingLine>();
        public ObservableCollection<BillingLine> Lines {
            get { return this.billingLines; }
            set {
                this.billingLines.Clear();
                value.ToList().ForEach(c => this.billingLines.Add(c));
            }
        }

        /// <summary>
        /// These members have no TableAdapterField, so Update does not write them through this
        /// class.
        /// </summary>
        public string PaymentMethod { get; set; }
        public string State1 { get; set; }
        public string AlternateNumber { get; set; }
        public BillingCalcParams BillCalcParams { get; set; }
        public DateTime? InvoiceDueDate { get; set; }
        public decimal InvoiceDocTotal { get; set; }
        public DateTime? CancellationDate { get; set; }
        public DateTime? ReturnDate { get; set; }

        public bool IsStatusPaymentProvisioned() => this.BillingStatusEnum == BillingStatusEnum.PaymentProvisioned;

        /// <summary>
        /// Builds one header from several apportionments. It returns with nothing changed when the
        /// list is empty and throws when they belong to more than one ContractId. The header is
        /// first copied from the first item and its totals are then replaced by sums over all
        /// items. Example: DocTotals 600 and 400, DiscTotals 60 and 40, HeaderDiscs 30 and 15 give
        /// 1000, 100 and 45, and a HeaderDiscPerc of 5.
        /// </summary>
        public void FillByMsrApportionment(List<MeasurementApportionment> measurementApportionmentList, Setting setting, DateTime currentDate) {
            var measurementApportionment = measurementApportionmentList.FirstOrDefault();

            if (measurementApportionment == null)
                return;

            // FillLines runs before GetSeqCodeToBill, which reads the apportionment's Lines to
            // pick the usage.
            measurementApportionment?.FillLines();

            var totalCompany = measurementApportionmentList.GroupBy(c => c.ContractId).Count();
            if (totalCompany > 1)
                throw new Exception(i18n("Não é possível faturar num mesmo lote medições para contratos diferentes"));

            // Uses this.CompanyId for the usage assertion, so the sequence code is resolved while
            // the header still holds its earlier values.
            var seqCode = GetSeqCodeToBill(measurementApportionment);
            // Series is passed as 0. This overload also clears Lines, so the loop below is the
            // only source of lines.
            FillByMsrApportionment(measurementApportionment, setting, seqCode, 0);

            // These sums overwrite the single-apportionment totals just copied, and HeaderDiscPerc
            // is recomputed from them rather than taken from any apportionment.
            var docTotal = measurementApportionmentList.Sum(msr => msr.DocTotal);
            var discTotal = measurementApportionmentList.Sum(msr => msr.DiscTotal);
            var headerDisc = measurementApportionmentList.Sum(msr => msr.HeaderDisc);

            this.DateAdd = currentDate;
            this.DocTotal = docTotal;
            this.DiscTotal = discTotal;
            this.HeaderDisc = headerDisc;
            this.HeaderDiscPerc = CalcHeaderDiscPerc(headerDisc, discTotal, docTotal);

            // Each apportionment becomes one BillingLine. They are saved only when the billing is
            // added (OnAfterAdd).
            measurementApportionmentList.ToList().ForEach(msrApp => {
                AddBillingLine(msrApp, currentDate);
            });

            this.Currency = measurementApportionment.Currency;
        }


        /// <summary>
        /// Single-apportionment fill. It returns on null and otherwise clears Lines and copies the
        /// header fields, setting the status to PaymentProvisioned. HeaderDiscPerc is copied as
        /// stored, not recomputed, and DateAdd and the lines are left to the caller.
        /// </summary>
        public void FillByMsrApportionment(MeasurementApportionment measurementApportionment, Setting setting, short seqCode, int series) {
            if (measurementApportionment == null)
                return;

            measurementApportionment.FillLines();

            string cardCode = measurementApportionment.CardCode;
            string cardName = measurementApportionment.CardName;

            this.Lines.Clear();
            this.SequenceCode = seqCode;
            this.Series = series;
            this.CardCode = cardCode;
            this.CardName = cardName;
            this.BillingStatusEnum = BillingStatusEnum.PaymentProvisioned;
            this.DocTotal = measurementApportionment.DocTotal;
            this.DiscTotal = measurementApportionment.DiscTotal;
            this.HeaderDisc = measurementApportionment.HeaderDisc;
            this.HeaderDiscPerc = measurementApportionment.HeaderDiscPerc;
            this.CompanyId = measurementApportionment.CompanyId;
            this.DueDate = measurementApportionment.DueDate;
            this.SalesOrderDocEntry = measurementApportionment.SalesOrderDocEntry;
            this.ContractId = measurementApportionment.ContractId;
            this.Comments = measurementApportionment.Comments;
            this.TransId = measurementApportionment.TransId;
            this.Account = measurementApportionment.Account;
            this.FutureDeliveyInvoice = measurementApportionment.FutureDeliveyInvoice;
            this.Currency = measurementApportionment.Currency;
        }

        /// <summary>
        /// SetHeaderAndFooter must run before FillBy so the line copies the values it sets for
        /// serverDate. The new line has auto-logging turned off and is only held in memory until
        /// the billing is saved.
        /// </summary>
        public void AddBillingLine(MeasurementApportionment measurementApportionment, DateTime serverDate) {
            measurementApportionment.SetHeaderAndFooter(serverDate);
            var lineToInsert = DBContractOne.CreateObject<BillingLine>();
            lineToInsert.SetAutoLog(false);
            lineToInsert.FillBy(measurementApportionment);
            this.Lines.Add(lineToInsert);
        }

        /// <summary>
        /// Delegates the check to TaxModelUserService, using the CompanyId this billing holds at
        /// the time of the call.
        /// </summary>
        public void AsserUsageIsNotEmpty(TaxModelUser modelByUsage) {
            ITaxModelUserService taxModelUserService = new TaxModelUserService();
            taxModelUserService.AsserUsageIsNotEmpty(modelByUsage, this.CompanyId);
        }

        /// <summary>
        /// Takes the usage from the apportionment's first line, or from its header when it has no
        /// lines. It looks up the tax model for that usage in the apportionment's company, asserts
        /// it is usable, and returns its SeqCode.
        /// </summary>
        public short GetSeqCodeToBill(MeasurementApportionment msrApportionmentToCommunInfo) {
            var firstMsrLine = msrApportionmentToCommunInfo.Lines.Count > 0 ? msrApportionmentToCommunInfo.Lines.First().UsageId : msrApportionmentToCommunInfo.UsageId;
            var modelByUsage = BillingQueryService.GetModelByUsege(msrApportionmentToCommunInfo.CompanyId, firstMsrLine);
            this.AsserUsageIsNotEmpty(modelByUsage);
            return modelByUsage.SeqCode;
        }
        /// <summary>
        /// Returns the gross total; discounts are not subtracted here.
        /// </summary>
        public decimal GetDocumentTotal() {
            return this.DocTotal;
        }

        /// <summary>
        /// Net amount after both discount kinds, e.g. 1000 - 100 - 45 = 855.
        /// </summary>
        public decimal GetDocTotalToAllow() => this.DocTotal - this.DiscTotal - this.HeaderDisc;

        /// <summary>
        /// The ratio is rounded to 6 decimals before being scaled to a percentage, so the result
        /// keeps at most 4 decimals. Example: 45 / (1000 - 100) = 0.05 gives 5, and 10 / 300 =
        /// 0.033333 gives 3.3333. A zero headerDisc returns 0 before dividing. A nonzero headerDisc
        /// with docTotal equal to discountLineTotal divides a decimal by zero and throws.
        /// </summary>
        public decimal CalcHeaderDiscPerc(decimal headerDisc, decimal discountLineTotal, decimal docTotal) {
            if (headerDisc == 0)
                return 0;

            var totalWithoutDiscount = docTotal - discountLineTotal;
            var headerDiscPerc = (Math.Round(headerDisc / totalWithoutDiscount, 6) * 100);
            return headerDiscPerc;
        }

        public void CancelBilling(bool cancelOnDocDate = false, bool itsRefund = false) {
            // Reloads the row and, through OnAfterSelect, its lines, so the status check and the
            // cascade work on stored data.
            this.GetByKey();

            // This early return ends the cascade: linked billings that cancel their own linked
            // documents find this one already Canceled. It also makes a repeated call for the same
            // billing do nothing.
            if (this.IsCanceled)
                return;

            // For a refund the SAPbobsCOM cancellation is skipped. Otherwise it runs first, so a
            // failure there leaves the status unchanged.
            if (!itsRefund) {
                BillingProvisionSbo billingService = new BillingProvisionSbo(this);
                billingService.Cancel(cancelOnDocDate);
            }

            // The status is saved before the cascade. This lets the status filter in
            // GetBillingsByMeasurementToCancel exclude this billing when the linked billings look
            // for documents to cancel.
            this.BillingStatusEnum = BillingStatusEnum.Canceled;
            this.Update();

            // Each line's measurement gets the sales order, reason id and justification in memory
            // before its own CancelBilling runs with the same flags.
            foreach (var line in this.Lines) {
                var measurement = DBContractOne.GetByKey<Measurement>(line.MeasurementId);
                measurement.SalesOrderDocEntryToCancel = line.SalesOrderDocEntry;
                measurement.DefaultReasonIdToCancelInMemory = this.DefaultReasonIdToCancelInMemory;
                measurement.U_TX_Just = this.U_TX_Just;
                measurement.CancelBilling(cancelOnDocDate, itsRefund);
            }
            this.CancelLinkedDocuments(cancelOnDocDate);
        }

        /// <summary>
        /// Works once per distinct MeasurementId among the lines. For each one it cancels every
        /// other non-canceled billing that shares that measurement and every non-canceled
        /// apportionment of it.
        /// </summary>
        public void CancelLinkedDocuments(bool cancelOnDocDate) {
            //Gets All grouped MeasurementId from this current billing
            var groupLn = this.Lines.GroupBy(c => c.MeasurementId);
            foreach (var lnUnique in groupLn) {
                //Gets All Billing by Measurement and cancel it 
                var billToCancel = this.GetBillingsByMeasurementToCancel(lnUnique.Key,this.Id);
                foreach (var billing in billToCancel) {
                    billing.U_TX_Just = this.U_TX_Just;
                    // Called with itsRefund left at false, so these billings cancel their
                    // SAPbobsCOM documents even when the outer call was a refund. A billing
                    // returned more than once stops at its IsCanceled check on the repeat.
                    billing.CancelBilling(cancelOnDocDate);
                }

                //Gets all Meaasrement Apportionment to cancel them
                List<MeasurementApportionment> measurementToCancel = this.GetMeasurementApportionmentsToCancel(lnUnique.Key);
                foreach (var msrApp in measurementToCancel) {
                    msrApp.U_TX_Just = this.U_TX_Just;
                    // Apportionments are always cancelled with both flags false, whatever flags
                    // this billing was cancelled with.
                    msrApp.CancelBilling(false, false);
                }
            }
        }

        /// <summary>
        /// Finds billings that have a line for the given measurement, are not Canceled, and are not
        /// the billing whose Id is passed in. The two created objects only supply column
        /// definitions and the row factory for the query.
        /// </summary>
        public List<Billing> GetBillingsByMeasurementToCancel(int measurementId, int billingIdToNotConsiderate) {
            Billing billFake = DBContractOne.CreateObject<Billing>();
            BillingLine lnFake = DBContractOne.CreateObject<BillingLine>();

            TableQuery tb = new TableQuery(billFake, true, "T0");
            TableQuery lineTable = new TableQuery(lnFake, false, "T1");

            // Inner-joins the lines (T1) to billings (T0) on Billing.Id = BillingLine.BillingId,
            // so the measurement filter applies per line.
            tb.Joins.Add(new Obberel.DI.Join(lineTable, new WhereCollection(new QueryParam(billFake.Collumns[Billing.FieldsName.Id]) { Value1Column = new QueryParam(lnFake.Collumns[BillingLine.FieldsName.BillingId]) })));
            tb.Where.Add(new QueryParam(billFake.Collumns[Billing.FieldsName.BillingStatusId], eCondition.Different, BillingStatusEnum.Canceled));
            tb.Where.Add(new QueryParam(lnFake.Collumns[BillingLine.FieldsName.MeasurementId], measurementId));
            tb.Where.Add(new QueryParam(lnFake.Collumns[BillingLine.FieldsName.BillingId], eCondition.Different, billingIdToNotConsiderate));

            return billFake.FillCollection<Billing>(tb);
        }

        /// <summary>
        /// Single-table query over apportionments of the measurement, excluding those whose
        /// StatusId is already Canceled.
        /// </summary>
        public List<MeasurementApportionment> GetMeasurementApportionmentsToCancel(int measurementId) {
            MeasurementApportionment msrApportionmentFake = DBContractOne.CreateObject<MeasurementApportionment>(); 

            TableQuery tb = new TableQuery(msrApportionmentFake, false);            
            tb.Where.Add(new QueryParam(msrApportionmentFake.Collumns[MeasurementApportionment.FieldsName.MeasurementId], measurementId));
            tb.Where.Add(new QueryParam(msrApportionmentFake.Collumns[MeasurementApportionment.FieldsName.StatusId], eCondition.Different, MeasurementApportionmentStatusEnum.Canceled));

            return msrApportionmentFake.FillCollection<MeasurementApportionment>(tb);
        }

        public bool IsCanceled {
            get { return this.BillingStatusEnum == BillingStatusEnum.Canceled; }
        }

        /// <summary>
        /// Throws with the Id and the customer code and name in the message when the billing is
        /// Canceled, and does nothing otherwise.
        /// </summary>
        public void AssertBillingIsNotCanleced() {
            if (IsCanceled)
                throw new Exception(i18n("O faturamento Nº{0}, Cliente : {1}-{2}, já foi cancelado", this.Id, this.CardCode, this.CardName));
        }

        /// <summary>
        /// Builds the invoice factories by hand and picks the source of the invoice: the billing
        /// itself when no sales order is linked, or the linked sales order. It then provisions the
        /// invoice and stores its DocEntry. Lines must hold at least one line, since only the first
        /// line's measurement is used for the installments.
        /// </summary>
        public void PaymentProvision(Setting setting, DateTime currentDate) {
            ISboRepository sboRepository = new SboRepository();
            IProvisionHelper provisionHelper = new ProvisionHelper();
            IInvoiceLineFacHelper invoiceLineFacHelper = new InvoiceLineFacHelper();
            IInvoiceBySalesOrderFacHelper invoiceBySalesOrderFacHelper = new InvoiceBySalesOrderFacHelper(sboRepository);


            IInvoiceLineByMsrAppFac invoiceLineByMsrAppFac = new InvoiceLineByMsrAppFac(invoiceLineFacHelper);
            IInvoiceLineByMsrAppLineFac invoiceLineByMsrAppLineFac = new InvoiceLineByMsrAppLineFac(invoiceLineFacHelper, provisionHelper);
            IInvoiceByBillingFac invoiceByBillingFac = new InvoiceByBillingFac(invoiceBySalesOrderFacHelper, invoiceLineByMsrAppFac, invoiceLineByMsrAppLineFac, sboRepository);
            IInvoiceBySalesOrderFac invoiceBySalesOrderFac = new InvoiceBySalesOrderFac(invoiceBySalesOrderFacHelper, sboRepository);
            BillingProvisionSbo provisionBillingByMeasurement = new BillingProvisionSbo(this);
            Documents oInvoice;
            if (decimal.Zero.Equals(this.SalesOrderDocEntry)) {
                oInvoice = invoiceByBillingFac.GetInvoiceFromBilling(setting, this, currentDate);
            }
            else {
                oInvoice = invoiceBySalesOrderFac.GetInvoiceFromSalesOrder(setting, this, currentDate);
            }
            // Provision returns the new document's DocEntry and is given the localized message for
            // its failures. If it throws, the installments, the COM release and Update are all
            // skipped.
            this.DocEntry = provisionBillingByMeasurement.Provision(oInvoice, setting, i18n("Erro ao tentar criar nota fiscal de saida."));
            // SetInstallmentDocEntry reads this.DocEntry, so it must run after the assignment
            // above.
            this.SetInstallmentsByMeasurement(this.billingLines.First().MeasurementId);
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(oInvoice);
            // Saves the DocEntry on the billing row only after the installments have been updated.
            this.Update();
        }

        /// <summary>
        /// Same flow as PaymentProvision, but a linked sales order goes through the grouped
        /// factory, and installments are updated for the measurement of every line, not just the
        /// first. A measurement shared by several lines has its installments written once per line,
        /// each time with the same DocEntry.
        /// </summary>
        public void PaymentProvisionGroup(Setting setting, DateTime currentDate) {
            ISboRepository sboRepository = new SboRepository();
            IProvisionHelper provisionHelper = new ProvisionHelper();
            IInvoiceLineFacHelper invoiceLineFacHelper = new InvoiceLineFacHelper();
            IInvoiceBySalesOrderFacHelper invoiceBySalesOrderFacHelper = new InvoiceBySalesOrderFacHelper(sboRepository);
            IInvoiceLineByMsrAppFac invoiceLineByMsrAppFac = new InvoiceLineByMsrAppFac(invoiceLineFacHelper);
            IInvoiceLineByMsrAppLineFac invoiceLineByMsrAppLineFac = new InvoiceLineByMsrAppLineFac(invoiceLineFacHelper, provisionHelper);
            IInvoiceByBillingFac invoiceByBillingFac = new InvoiceByBillingFac(invoiceBySalesOrderFacHelper, invoiceLineByMsrAppFac, invoiceLineByMsrAppLineFac, sboRepository);
            IInvoiceBySalesOrderFacGroup invoiceBySalesOrderFac = new InvoiceBySalesOrderFacGroup(invoiceBySalesOrderFacHelper, sboRepository);
            BillingProvisionSbo provisionBillingByMeasurement = new BillingProvisionSbo(this);
            Documents oInvoice;

            if (decimal.Zero.Equals(this.SalesOrderDocEntry)) {
                oInvoice = invoiceByBillingFac.GetInvoiceFromBilling(setting, this, currentDate);
            }
            else {
                oInvoice = invoiceBySalesOrderFac.GetInvoiceGroupFromSalesOrder(setting, this, sboRepository, currentDate);
            }

            this.DocEntry = provisionBillingByMeasurement.Provision(oInvoice, setting, i18n("Erro ao tentar criar nota fiscal de saida."));
            var measurementIds = this.billingLines.Select(c => c.MeasurementId);
            this.SetInstallmentsByMeasurement(measurementIds);
            ContractOne.Domain.Sbo.SboExtentions.ReleaseCom(oInvoice);
            this.Update();
        }

        /// <summary>
        /// Builds the sales order from the contract and settings, then provisions it. It returns
        /// the new SalesOrderDocEntry, which is also saved on the row.
        /// </summary>
        public int InsertSalesOrder(Contract contract, Setting setting) {
            BillingProvisionSbo provisionService = new BillingProvisionSbo(this);
            var salesOrder = provisionService.GetSalesOrder(contract, setting);
            return this.Provision(salesOrder, provisionService, setting);
        }

        /// <summary>
        /// Approval is activated only when there is at least one line, using the contract and the
        /// first line's measurement and installment. PreInvoiceStatus is read from the approval
        /// service either way.
        /// </summary>
        private int Provision(Documents salesOrder, BillingProvisionSbo billingService, Setting setting) {
            var approvationSboService = new ApprovationSboService();
            var billingLine = this.Lines.FirstOrDefault();
            if (billingLine != null) {
                IApprovationSboParams approvationSboParams = new ApprovationSboParams() {
                    ContractId = this.ContractId,
                    MeasurementId = billingLine.MeasurementId,
                    InstallmentId = billingLine.InstallmentId
                };
                approvationSboService.ActiveAndCheckApproval(salesOrder, approvationSboParams);
            }
            this.PreInvoiceStatus = approvationSboService.PreInvoiceStatus;

            // SalesOrderDocEntry is saved right after the sales order is created, so the billing
            // stays linked to it even if a later step fails.
            // Approval templates are disabled after the order has been provisioned, even if that
            // throws, so they are active only while it is created.
            try {
                this.SalesOrderDocEntry = billingService.Provision(salesOrder, setting, i18n("Erro ao tentar criar pedido de venda."));
                this.Update();
            } finally {
                approvationSboService.DisableApprovalTemplates();
            }
            // The COM object is released only when provisioning and Update finish without
            // throwing.
            if (salesOrder != null)
                System.Runtime.InteropServices.Marshal.ReleaseComObject(salesOrder);
            return this.SalesOrderDocEntry;
        }

        /// <summary>
        /// True when a sales order DocEntry is stored, i.e. a nonzero value.
        /// </summary>
        internal bool HasSalesOrderAtached() {
            return this.SalesOrderDocEntry != decimal.Zero;
        }

        /// <summary>
        /// An installment id of 0 is skipped. Otherwise the installment gets this billing's
        /// DocEntry, with auto-logging turned off, and is saved at once.
        /// </summary>
        private void SetInstallmentDocEntry(int installmentId) {
            if (installmentId == decimal.Zero)
                return;

            var installment = DBContractOne.GetByKey<Installment>(installmentId);
            installment.SetAutoLog(false);
            installment.DocEntry = this.DocEntry;
            installment.Update();
        }

        /// <summary>
        /// Looks up the installment ids linked to the measurement and writes the invoice DocEntry
        /// to each.
        /// </summary>
        public void SetInstallmentsByMeasurement(int measurementId) {
            var installmentsIdsOfBilling = new MeasurementQuerys().GetInstallmentIdsByMeasurementId(measurementId);
            foreach (var tableAdapterInt in installmentsIdsOfBilling)
                SetInstallmentDocEntry(tableAdapterInt.IntColumn);
        }

        /// <summary>
        /// Handles each id in turn, so a repeated id updates the same installments again.
        /// </summary>
        public void SetInstallmentsByMeasurement(IEnumerable<int> measurementIds) {
            foreach (var measurementId in measurementIds)
                this.SetInstallmentsByMeasurement(measurementId);
        }
    }
}
