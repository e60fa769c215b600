/*
 * Maps one imported document header to a database table through the TableAdapter base, and carries
 * three child collections that are written whenever the header itself is added or updated. Each
 * persisted value lives in a private TableAdapterField built from a FieldsName column name and a
 * FieldsDescription label, and the public properties read and write that field's Value, some
 * through an enum-typed twin that shares the same backing field. Handlers wired in the constructor
 * stamp DateAdd before an add, copy the header Id into every child after an add and then save the
 * children, and save the children again after an update. After each of those saves every child is
 * flagged NotLoaded.
 */
using ContractOne.Common;
using ContractOne.Common.Localizations;
using ContractOne.DI.Contracts;
using ContractOne.DI.Undertakings.Products.ProductSaleReports;
using Obberel.DI;
using SAPbobsCOM;
using System;
using System.Collections.Generic;
using System.Data;

namespace ContractOne.DI.Importations.ImportatinSheet
{
    /// <summary>
    /// The row lives in the table named by Definition.TableName, and the second base argument is
    /// passed as false. Lines, Enterprises and SalesInfomation are not columns of this table: they
    /// are plain lists that reach the database only through the SaveLines calls in the after-add
    /// and after-update handlers, so saving the header is also what saves its children.
    /// </summary>
    public class DocumentSheet : TableAdapter
    {
        #region Struct Database
        /// <summary>
        /// Holds the table name, computed once when the struct's static fields first initialize by
        /// handing the literal DocumentSheet to Prefix.DefaultTableName; every instance reads the
        /// same value in its constructor, so all instances share one table.
        /// </summary>
        public struct Definition
        {
            public static readonly string TableName = Prefix.DefaultTableName("DocumentSheet"); 
        }
        /// <summary>
        /// Column names for the header table. Each constant is the first argument of a
        /// TableAdapterField below, so changing a string here changes the column the adapter reads
        /// and writes, while renaming only the member changes nothing stored.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string Id = "Id";
            public static readonly string StatusImportId = "StatusImportId";
            public static readonly string IntegrationSource = "IntegrationSource";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string DocType = "DocType";
            public static readonly string CANCELED = "CANCELED";
            public static readonly string ContactCode = "ContactCode";
            public static readonly string DocDate = "DocDate";
            public static readonly string DocRefDate = "DocRefDate";
            public static readonly string DocTime = "DocTime";
            public static readonly string TaxDate = "TaxDate";
            public static readonly string DocDueDate = "DocDueDate";
            public static readonly string Reserve = "Reserve";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string BPDiscount = "BPDiscount";
            public static readonly string ShipToCode = "ShipToCode";
            public static readonly string PayToCode = "PayToCode";
            public static readonly string PayMethod = "PayMethod";
            public static readonly string Installmnt = "Installmnt";
            public static readonly string OwnerCode = "OwnerCode";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string Profitability = "Profitability";
            public static readonly string BeforeDiscount = "BeforeDiscount";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string DiscSum = "DiscSum";
            public static readonly string TotalExpns = "TotalExpns";
            public static readonly string Rounding = "Rounding";
            public static readonly string Tax = "Tax";
            public static readonly string Carrier = "Carrier";
            public static readonly string Incoterms = "Incoterms";
            public static readonly string Comments = "Comments";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string CompanyID = "CompanyID";
            public static readonly string Agreement = "Agreement";
            public static readonly string ContractCode = "ContractCode";
            public static readonly string Source = "Source";
            public static readonly string SplIDSeparation = "SplIDSeparation";
            public static readonly string PrintedIn = "PrintedIn";
            public static readonly string ObjType = "ObjType";
            public static readonly string DocNum = "DocNum";
            public static readonly string NfRef = "NfRef";
            public static readonly string Programed = "Programed";
            public static readonly string Header = "Header";
            public static readonly string Footer = "Footer";
            public static readonly string DiscountTaxValue = "DiscountTaxValue";
            public static readonly string DiscountPrcCondPayment = "DiscountPrcCondPayment";
            public static readonly string DocRef = "DocRef";
            public static readonly string FileName = "FileName";
            public static readonly string DateTimeStartImportation = "DateTimeStartImportation";
            public static readonly string DateTimeEndImportation = "DateTimeEndImportation";
            public static readonly string StatusIntegration = "StatusIntegration";
            public static readonly string StatusIntegrationId = "StatusIntegrationId";
            public static readonly string VersionLayout = "VersionLayout";
            public static readonly string CpfCnpjClient = "CpfCnpjClient";
            public static readonly string EmailClient = "EmailClient";
            public static readonly string CpfCnpjDistributor = "CpfCnpjDistributor";
            public static readonly string CodeReanson = "CodeReanson";
            /// <summary>
            /// The stored column name is this literal, whose spelling differs from the member name,
            /// so anything that refers to the column by text must use the literal value rather than
            /// the word IsFinalized.
            /// </summary>
            public static readonly string IsFinalized = "Isfinalizado";
            public static readonly string SiglaIndustry = "SiglaIndustry";
            public static readonly string TermNegotiated = "TermNegotiated";
            public static readonly string TypeSale = "TypeSale";
            public static readonly string Margin = "Margin";
            public static readonly string TypeOrder = "TypeOrder";
            public static readonly string RecalculationDiscount = "RecalculationDiscount";
            public static readonly string IndicatedCpfOrCnpj = "IndicatedCpfOrCnpj";
            public static readonly string PointCommercial = "PointCommercial";
            public static readonly string ArchiveId = "ArchiveId";
            public static readonly string Currency = "Currency";
            public static readonly string Project = "Project";
            public static readonly string Classification = "Classification";
            public static readonly string ContractOriginId = "ContractOriginId";
            public static readonly string ProBonoRelationShip = "ProBonoRelationShip";
            public static readonly string ExpensesRefund = "ExpensesRefund";
            public static readonly string ObjectOfTheContract = "ObjectOfTheContract";
            public static readonly string Fine = "Fine";
            public static readonly string AllowAdvance = "AllowAdvance";
            public static readonly string Royalties = "Royalties";
            public static readonly string RoyaltiesDesc = "RoyaltiesDesc";
            public static readonly string DocRefTypeId = "DocRefTypeId";
            public static readonly string AlternativeId = "AlternativeId";
            public static readonly string ContractType = "ContractType";
            public static readonly string AllowChangePartner = "AllowChangePartner";
            public static readonly string AvailableProduct = "AvailableProduct";
            public static readonly string ProductSaleReportType = "ProductSaleReportType";
            public static readonly string DateAdd = "DateAdd";
            public static readonly string PlaceId = "PlaceId";
        }

        /// <summary>
        /// Display labels attached to the fields below, one per TableAdapterField that takes its
        /// second argument from here. Each value is passed through i18n once, when the struct's
        /// static fields initialize, and as static readonly it is never re-evaluated, so a language
        /// change after that point does not alter these strings.
        /// </summary>
        public struct FieldsDescription
        {
            public static readonly string Id = "Nº".i18n();
            public static readonly string StatusImportId = "Status Imp".i18n();
            public static readonly string IntegrationSource = "Origem Imp".i18n();
            public static readonly string DocRef = "Doc. Ref".i18n();
            public static readonly string DocRefDate = "Data doc ref".i18n();
            public static readonly string DocEntry = "Número Ent.".i18n();
            public static readonly string HandWritten = "Nº Manual".i18n();
            public static readonly string DocNum = "Número Doc.".i18n();
            public static readonly string StatusIntegration = "Status Int.".i18n();
            public static readonly string StatusIntegrationId = "Status Integração OL".i18n();
            public static readonly string DocType = "Tipo".i18n();
            public static readonly string CANCELED = "Cancelado".i18n();
            public static readonly string Printed = "Impresso".i18n();
            public static readonly string ObjType = "Tipo de Documento".i18n();
            /// <summary>
            /// The only label in this struct not passed through i18n, so it keeps the same text
            /// whatever language is active.
            /// </summary>
            public static readonly string ContactCode = "ContactCode";
            public static readonly string SlpIDSeparation = "Colaborador".i18n();
            public static readonly string MatchedSale = "Venda casada".i18n();
            public static readonly string PurchaseOrder = "Pedido compra".i18n();
            public static readonly string Source = "Fonte".i18n();
            public static readonly string SplIDSeparation = "Separador".i18n();
            public static readonly string PayMethod = "Pagamento".i18n();
            public static readonly string DocDate = "Data do Documento".i18n();
            public static readonly string DocTime = "Hora do Documento".i18n();
            public static readonly string TaxDate = "Data do Lançamento".i18n();
            public static readonly string DocDueDate = "Data de Vencimento".i18n();
            public static readonly string Confirmed = "Confirmado".i18n();
            public static readonly string CancelDate = "Data de Cancelamento".i18n();
            public static readonly string Reserve = "Reserva".i18n();
            public static readonly string CardCode = "Código".i18n();
            public static readonly string CardName = "Nome do Cliente".i18n();
            public static readonly string ListNum = "Lista de Preço".i18n();
            public static readonly string BPDiscount = "Desconto Padrão".i18n();
            public static readonly string ShipToCode = "Destinatário".i18n();
            public static readonly string PayToCode = "Cobrança".i18n();
            public static readonly string NumAtCard = "Numero do Cliente".i18n();
            public static readonly string SlpCode = "Vendedor".i18n();
            public static readonly string OwnerCode = "Titular".i18n();
            public static readonly string Indicator = "Indicador".i18n();
            public static readonly string GroupNum = "Condições de Pgto".i18n();
            public static readonly string PeyMethod = "Forma de Pagamento".i18n();
            public static readonly string AgentCode = "Representante".i18n();
            public static readonly string Installmnt = "Installmnt".i18n();
            public static readonly string Header = "Comentários Iniciais".i18n();
            public static readonly string Footer = "Obs. de Nota Fiscal".i18n();
            public static readonly string SeqCode = "Número de NF".i18n();
            public static readonly string Serial = "Serial do Documento".i18n();
            public static readonly string SeriesStr = "Serie".i18n();
            public static readonly string SubStr = "Sub Serie".i18n();
            public static readonly string Model = "Modelo".i18n();
            public static readonly string Comments = "Observações".i18n();
            public static readonly string TotalExpns = "Despesas Adicionais".i18n();
            public static readonly string DiscPrcnt = "% Desconto".i18n();
            public static readonly string DiscSum = "Total do Desconto".i18n();
            public static readonly string Rounding = "Arredondamento".i18n();
            public static readonly string PaidToDate = "Pago até a data".i18n();
            public static readonly string DocTotal = "Total do Documento".i18n();
            public static readonly string Tax = "Total de Imposto".i18n();
            public static readonly string Incoterms = "Frete".i18n();
            public static readonly string Carrier = "Transportadora".i18n();
            public static readonly string UserCreate = "Usuário".i18n();
            public static readonly string BeforeDiscount = "Total Antes do Desconto".i18n();
            public static readonly string Profitability = "Lucratividade".i18n();
            public static readonly string CompanyID = "Empresa".i18n();
            public static readonly string OrcId = "Orçamento".i18n();
            public static readonly string Programed = "Programado".i18n();
            public static readonly string TaxID0 = "CNPJ".i18n();
            public static readonly string TaxID1 = "IE".i18n();
            public static readonly string TaxID4 = "CPF".i18n();
            public static readonly string NfRef = "Ref. NF".i18n();
            public static readonly string MedicCode = "Médico".i18n();
            public static readonly string Agreement = "Convênio".i18n();
            public static readonly string ContractCode = "Contrato".i18n();
            public static readonly string PrintedIn = "Impresso em".i18n();
            public static readonly string Volume = "Volume".i18n();
            public static readonly string Weight = "Peso".i18n();
            public static readonly string Height1 = "Altura".i18n();
            public static readonly string DiscountTaxValue = "Desc. Ab. Imposto".i18n();
            public static readonly string DiscountPrcCondPayment = "% Desc. Cond. Pagto".i18n();
            public static readonly string FileName = "Arquivo".i18n();
            public static readonly string DateTimeStartImportation = "Início Imp".i18n();
            public static readonly string DateTimeEndImportation = "Fim Imp".i18n();
            public static readonly string VersionLayout = "Versão do Layout".i18n();
            public static readonly string CpfCnpjClient = "Cpf Cnpj Cliente".i18n();
            public static readonly string EmailClient = "Email Cliente".i18n();
            public static readonly string CpfCnpjDistributor = "Cpf Cnpj Distribuidor".i18n();
            public static readonly string CodeReanson = "Cód. Motivo".i18n();
            public static readonly string IsFinalized = "Pedido Finalizado".i18n();
            public static readonly string SiglaIndustry = "Sigla da Indústria".i18n();
            public static readonly string TermNegotiated = "Prazo Negociado".i18n();
            public static readonly string TypeSale = "Tipo de Venda".i18n();
            public static readonly string Margin = "Margem".i18n();
            public static readonly string TypeOrder = "Tipo do Pedido".i18n();
            public static readonly string RecalculationDiscount = "Recálculo Desconto".i18n();
            public static readonly string IndicatedCpfOrCnpj = "Indicado de Cpf ou Cnpj".i18n();
            public static readonly string PointCommercial = "Apontador Comercial".i18n();
            public static readonly string ArchiveId = "Id do arquivo".i18n();
            public static readonly string Currency = "Moeda".i18n();
            public static readonly string Project = "Projeto".i18n();
            public static readonly string Classification = "Classificação".i18n();
            public static readonly string ContractOriginId = "Nº de Origem do Contrato".i18n();
            public static readonly string ProBonoRelationShip = "Relação Pro Bono".i18n();
            public static readonly string ExpensesRefund = "Permitir Reembolso de Despesas".i18n();
            public static readonly string ObjectOfTheContract = "Objeto do contrato".i18n();
            public static readonly string Fine = "Multa".i18n();
            public static readonly string AllowAdvance = "Permitir Adiantamento".i18n();
            public static readonly string Royalties = "Royalties".i18n();
            public static readonly string RoyaltiesDesc = "Royalties Descrição".i18n();
            public static readonly string DocRefTypeId = "Tipo de documento de referência".i18n();
            public static readonly string AlternativeId = "Código Alter.".i18n();
            public static readonly string ContractType = "Tipo de Contrato".i18n();
            public static readonly string AllowChangePartner = "Permitir Alterar Parceiro".i18n();
            public static readonly string AvailableProduct = "Produtos Disponíveis".i18n();
            public static readonly string ProductSaleReportType = "Informativo de Venda Padrão".i18n();
            public static readonly string DateAdd= "Data de Adição".i18n();
            public static readonly string PlaceId = "Documento Criado".i18n();
        }
        #endregion

        /// <summary>
        /// Creates the three child lists empty before subscribing the handlers, so a header added
        /// or updated with no children makes the handlers iterate empty lists rather than a null
        /// reference. The subscriptions are made per instance, so each header's handlers act only
        /// on that header's own lists.
        /// </summary>
        public DocumentSheet() : base(Definition.TableName, false)
        {
            Lines = new List<DocumentLineSheet>();
            Enterprises = new List<DocumentLineSheetEnterprise>();
            SalesInfomation = new List<DocumentLineSheetSalesInfomation>();
            OnBeforeAdd += DocumentSheet_OnBeforeAdd;
            OnAfterAdd += DocumentSheet_OnAfterAdd;
            OnAfterUpdate += DocumentSheet_OnAfterUpdate;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the new instance already has its own
        /// empty lists and its own handler subscriptions before CopyBy reads from the source
        /// instance.
        /// </summary>
        protected DocumentSheet(DocumentSheet documentSheet) : this()
        {
            CopyBy(documentSheet);
        }

        /// <summary>
        /// Runs only before an add, never before an update, so DateAdd keeps the day the row was
        /// first inserted. The .Date call drops the time of day: a server time of 14:35 on a given
        /// day is stored as 00:00 of that same day. The value follows the database server's clock
        /// rather than the clock of the machine running this code.
        /// </summary>
        private void DocumentSheet_OnBeforeAdd(object sender, TableAdapterEventArgs e)
        {
            DateAdd = DataBaseAdapter.GetServerDate().Date;
        }

        /// <summary>
        /// After the header row is updated, writes the three child collections in the order Lines,
        /// Enterprises, SalesInfomation. Unlike the after-add handler it does not copy Id into
        /// DocumentImportId, so a child appended after the first add must have its DocumentImportId
        /// set by the caller before the header is updated.
        /// </summary>
        private void DocumentSheet_OnAfterUpdate(object sender, TableAdapterEventArgs e)
        {
            SaveLines(Lines);
            SaveLines(Enterprises);
            SaveLines(SalesInfomation);
            // Runs only after all three SaveLines calls have returned, so every child is still in
            // its pre-save state while it is being written; only afterwards is each one flagged
            // NotLoaded.
            SalesInfomation.ForEach(c => c.StateRecord = eState.NotLoaded);
            Enterprises.ForEach(c => c.StateRecord = eState.NotLoaded);
            Lines.ForEach(c => c.StateRecord = eState.NotLoaded);
        }
#pragma warning disable CA1822
        /// <summary>
        /// After the header row is inserted, first copies Id into DocumentImportId on every child
        /// of all three lists and only then saves them. The copy has to come first: Id is read at
        /// this point, after the add, and a child saved before the copy would keep whatever
        /// DocumentImportId it held before. For example, a header whose Id is 57 after the add,
        /// with two Lines and one Enterprise, gives all three children DocumentImportId 57 before
        /// any of them is written.
        /// </summary>
        private void DocumentSheet_OnAfterAdd(object sender, TableAdapterEventArgs e)
        {
            Lines.ForEach(c => c.DocumentImportId = Id);
            SalesInfomation.ForEach(c => c.DocumentImportId = Id);
            Enterprises.ForEach(c => c.DocumentImportId = Id);
            // Saves in the same order as the after-update handler: Lines, then Enterprises, then
            // SalesInfomation.
            SaveLines(Lines);
            SaveLines(Enterprises);
            SaveLines(SalesInfomation);
            // Same reset as after an update, done only once every list has been saved.
            SalesInfomation.ForEach(c => c.StateRecord = eState.NotLoaded);
            Enterprises.ForEach(c => c.StateRecord = eState.NotLoaded);
            Lines.ForEach(c => c.StateRecord = eState.NotLoaded);
        }
#pragma warning restore CA1822
        #region Mapping
        /// <summary>
        /// Public setters let a caller replace a whole list; the handlers use whichever list object
        /// the property holds when the event fires, not necessarily the one created in the
        /// constructor.
        /// </summary>
        public List<DocumentLineSheet> Lines { get; set; }
        public List<DocumentLineSheetEnterprise> Enterprises { get; set; }
        public List<DocumentLineSheetSalesInfomation> SalesInfomation { get; set; }

        /// <summary>
        /// The only field in this class built with the extra arguments 11, 0, true, true. Its value
        /// is what the after-add handler copies into each child's DocumentImportId, so the children
        /// are tied to the header through this column.
        /// </summary>
        private TableAdapterField m_Id = new TableAdapterField(FieldsName.Id, FieldsDescription.Id, DbType.Int32, 11, 0, true, true);
        public int Id
        {
            get
            {
                return m_Id.GetInt32();
            }
            set
            {
                m_Id.Value = value;
            }
        }

        /// <summary>
        /// Int32 column kept apart from DocNum further down; setting one never fills the other, so
        /// callers that have both must set both.
        /// </summary>
        private TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsDescription.DocEntry, DbType.Int32);
        public int DocEntry
        {
            get
            {
                return m_DocEntry.GetInt32();
            }
            set
            {
                m_DocEntry.Value = value;
            }
        }



        /// <summary>
        /// Backs two accessors: IntegrationSource as a plain int and IntegrationSourceEnum as the
        /// enum, both reading and writing this same field, so there is only one stored value behind
        /// them.
        /// </summary>
        private TableAdapterField m_IntegrationSource = new TableAdapterField(FieldsName.IntegrationSource, FieldsDescription.IntegrationSource, DbType.Int32);
        public int IntegrationSource
        {
            get
            {
                return m_IntegrationSource.GetInt32();
            }
            set
            {
                m_IntegrationSource.Value = value;
            }
        }
        /// <summary>
        /// Casts between the enum and the stored int in both directions, so it and
        /// IntegrationSource always agree: setting IntegrationSourceEnum to SalesQuotation stores
        /// that member's numeric value, and IntegrationSource then returns the same number. A
        /// stored int with no matching enum member still casts without error and comes back as that
        /// raw number.
        /// </summary>
        public IntegrationSourceEnum IntegrationSourceEnum
        {
            get => (IntegrationSourceEnum)m_IntegrationSource.GetInt32();
            set => m_IntegrationSource.Value = (int)value;
        }

        /// <summary>
        /// DateTime column that sits beside the DocRef reference further down; the two are stored
        /// independently and nothing here fills one from the other.
        /// </summary>
        private TableAdapterField m_DocRefDate = new TableAdapterField(FieldsName.DocRefDate, FieldsDescription.DocRefDate, DbType.DateTime);
        public DateTime DocRefDate
        {
            get => m_DocRefDate.GetDateTime();
            set => m_DocRefDate.Value = value;
        }

        /// <summary>
        /// Built with the overload that takes a number in place of a DbType, here 1; every field
        /// built that way in this class is read back through GetString.
        /// </summary>
        private TableAdapterField m_DocType = new TableAdapterField(FieldsName.DocType, FieldsDescription.DocType, 1);
        public string DocType
        {
            get
            {
                return m_DocType.GetString();
            }
            set
            {
                m_DocType.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 1, the same as DocType and Reserve, and read back as a string
        /// rather than a bool, unlike the Boolean columns such as Programed and IsFinalized.
        /// </summary>
        private TableAdapterField m_CANCELED = new TableAdapterField(FieldsName.CANCELED, FieldsDescription.CANCELED, 1);
        public string CANCELED
        {
            get
            {
                return m_CANCELED.GetString();
            }
            set
            {
                m_CANCELED.Value = value;
            }
        }
        /// <summary>
        /// Int32 column whose label is the one untranslated ContactCode entry of FieldsDescription.
        /// </summary>
        private TableAdapterField m_ContactCode = new TableAdapterField(FieldsName.ContactCode, FieldsDescription.ContactCode, DbType.Int32);
        public int ContactCode
        {
            get => m_ContactCode.GetInt32();
            set => m_ContactCode.Value = value;
        }

        /// <summary>
        /// Keeps the full DateTime as assigned, unlike DateAdd, which the before-add handler
        /// truncates to the date.
        /// </summary>
        private TableAdapterField m_DocDate = new TableAdapterField(FieldsName.DocDate, FieldsDescription.DocDate, DbType.DateTime);
        public DateTime DocDate
        {
            get => m_DocDate.GetDateTime();
            set => m_DocDate.Value = value;
        }

        /// <summary>
        /// Stored as Int32 rather than DateTime, so the time of day lives as a number in its own
        /// column, separate from the DocDate value above.
        /// </summary>
        private TableAdapterField m_DocTime = new TableAdapterField(FieldsName.DocTime, FieldsDescription.DocTime, DbType.Int32);
        public int DocTime
        {
            get => m_DocTime.GetInt32();
            set => m_DocTime.Value = value;
        }

        /// <summary>
        /// DocDate, TaxDate and DocDueDate are each their own DateTime column; nothing in this
        /// class checks how they relate, for example that the due date falls after the document
        /// date.
        /// </summary>
        private TableAdapterField m_TaxDate = new TableAdapterField(FieldsName.TaxDate, FieldsDescription.TaxDate, DbType.DateTime);
        public DateTime TaxDate
        {
            get => m_TaxDate.GetDateTime();
            set => m_TaxDate.Value = value;
        }

        private TableAdapterField m_DocDueDate = new TableAdapterField(FieldsName.DocDueDate, FieldsDescription.DocDueDate, DbType.DateTime);
        public DateTime DocDueDate
        {
            get => m_DocDueDate.GetDateTime();
            set => m_DocDueDate.Value = value;
        }

        /// <summary>
        /// Text field with the number 1, read through GetString like the other single-character
        /// fields.
        /// </summary>
        private TableAdapterField m_Reserve = new TableAdapterField(FieldsName.Reserve, FieldsDescription.Reserve, 1);
        public string Reserve
        {
            get
            {
                return m_Reserve.GetString();
            }
            set
            {
                m_Reserve.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 15, the same number used for PayMethod and Carrier.
        /// </summary>
        private TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, FieldsDescription.CardCode, 15);
        public string CardCode
        {
            get
            {
                return m_CardCode.GetString();
            }
            set
            {
                m_CardCode.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 200. CardName is set independently of CardCode; nothing in
        /// this class looks one up from the other, so the caller keeps them consistent.
        /// </summary>
        private TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, FieldsDescription.CardName, 200);
        public string CardName
        {
            get
            {
                return m_CardName.GetString();
            }
            set
            {
                m_CardName.Value = value;
            }
        }

        /// <summary>
        /// Decimal column read through GetDecimal, like the other money and percentage values here
        /// such as DocTotal, DiscPrcnt, DiscSum, Tax and Margin.
        /// </summary>
        private TableAdapterField m_BPDiscount = new TableAdapterField(FieldsName.BPDiscount, FieldsDescription.BPDiscount, DbType.Decimal);
        public decimal BPDiscount
        {
            get => m_BPDiscount.GetDecimal();
            set => m_BPDiscount.Value = value;
        }

        /// <summary>
        /// ShipToCode and PayToCode both take the number 50 and are separate columns, so a document
        /// can hold different values in each.
        /// </summary>
        private TableAdapterField m_ShipToCode = new TableAdapterField(FieldsName.ShipToCode, FieldsDescription.ShipToCode, 50);
        public string ShipToCode
        {
            get
            {
                return m_ShipToCode.GetString();
            }
            set
            {
                m_ShipToCode.Value = value;
            }
        }

        private TableAdapterField m_PayToCode = new TableAdapterField(FieldsName.PayToCode, FieldsDescription.PayToCode, 50);
        public string PayToCode
        {
            get
            {
                return m_PayToCode.GetString();
            }
            set
            {
                m_PayToCode.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 15; it is a separate column from the Int32 GroupNum further
        /// down.
        /// </summary>
        private TableAdapterField m_PayMethod = new TableAdapterField(FieldsName.PayMethod, FieldsDescription.PayMethod, 15);
        public string PayMethod
        {
            get
            {
                return m_PayMethod.GetString();
            }
            set
            {
                m_PayMethod.Value = value;
            }
        }

        /// <summary>
        /// Int32 column whose label is the column name itself passed through i18n.
        /// </summary>
        private TableAdapterField m_Installmnt = new TableAdapterField(FieldsName.Installmnt, FieldsDescription.Installmnt, DbType.Int32);
        public int Installmnt
        {
            get => m_Installmnt.GetInt32();
            set => m_Installmnt.Value = value;
        }

        /// <summary>
        /// OwnerCode and SlpCode are separate Int32 columns, each read through GetInt32.
        /// </summary>
        private TableAdapterField m_OwnerCode = new TableAdapterField(FieldsName.OwnerCode, FieldsDescription.OwnerCode, DbType.Int32);
        public int OwnerCode
        {
            get => m_OwnerCode.GetInt32();
            set => m_OwnerCode.Value = value;
        }

        private TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, FieldsDescription.SlpCode, DbType.Int32);
        public int SlpCode
        {
            get => m_SlpCode.GetInt32();
            set => m_SlpCode.Value = value;
        }

        /// <summary>
        /// Stored exactly as assigned; no code in this class derives DocTotal from BeforeDiscount,
        /// DiscSum, TotalExpns or Tax, so each of those values has to be set by the caller.
        /// </summary>
        private TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, FieldsDescription.DocTotal, DbType.Decimal);
        public decimal DocTotal
        {
            get => m_DocTotal.GetDecimal();
            set => m_DocTotal.Value = value;
        }
        private TableAdapterField m_Profitability = new TableAdapterField(FieldsName.Profitability, FieldsDescription.Profitability, DbType.Decimal);
        public decimal Profitability
        {
            get => m_Profitability.GetDecimal();
            set => m_Profitability.Value = value;
        }

        private TableAdapterField m_BeforeDiscount = new TableAdapterField(FieldsName.BeforeDiscount, FieldsDescription.BeforeDiscount, DbType.Decimal);
        public decimal BeforeDiscount
        {
            get => m_BeforeDiscount.GetDecimal();
            set => m_BeforeDiscount.Value = value;
        }

        /// <summary>
        /// DiscPrcnt and DiscSum are stored separately; nothing here recomputes one from the other,
        /// so changing only one leaves the other at its earlier value.
        /// </summary>
        private TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, FieldsDescription.DiscPrcnt, DbType.Decimal);
        public decimal DiscPrcnt
        {
            get => m_DiscPrcnt.GetDecimal();
            set => m_DiscPrcnt.Value = value;
        }

        private TableAdapterField m_DiscSum = new TableAdapterField(FieldsName.DiscSum, FieldsDescription.DiscSum, DbType.Decimal);
        public decimal DiscSum
        {
            get => m_DiscSum.GetDecimal();
            set => m_DiscSum.Value = value;
        }

        private TableAdapterField m_TotalExpns = new TableAdapterField(FieldsName.TotalExpns, FieldsDescription.TotalExpns, DbType.Decimal);
        public decimal TotalExpns
        {
            get => m_TotalExpns.GetDecimal();
            set => m_TotalExpns.Value = value;
        }

        private TableAdapterField m_Rounding = new TableAdapterField(FieldsName.Rounding, FieldsDescription.Rounding, DbType.Decimal);

        /// <summary>
        /// Decimal column; like DocTotal it is stored as given and not computed from the child
        /// lines in this class.
        /// </summary>
        private TableAdapterField m_Tax = new TableAdapterField(FieldsName.Tax, FieldsDescription.Tax, DbType.Decimal);
        public decimal Tax
        {
            get => m_Tax.GetDecimal();
            set => m_Tax.Value = value;
        }

        /// <summary>
        /// Text field with the number 15, while the neighbouring Incoterms is an Int32.
        /// </summary>
        private TableAdapterField m_Carrier = new TableAdapterField(FieldsName.Carrier, FieldsDescription.Carrier, 15);
        public string Carrier
        {
            get
            {
                return m_Carrier.GetString();
            }
            set
            {
                m_Carrier.Value = value;
            }
        }

        /// <summary>
        /// Int32 column read through GetInt32, unlike Carrier just above, which is text.
        /// </summary>
        private TableAdapterField m_Incoterms = new TableAdapterField(FieldsName.Incoterms, FieldsDescription.Incoterms, DbType.Int32);
        public int Incoterms
        {
            get => m_Incoterms.GetInt32();
            set => m_Incoterms.Value = value;
        }

        /// <summary>
        /// Text field with the number 4000, the largest number passed in this class, which it
        /// shares with Header, Footer, ObjectOfTheContract, Fine and RoyaltiesDesc.
        /// </summary>
        private TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsDescription.Comments, 4000);
        public string Comments
        {
            get
            {
                return m_Comments.GetString();
            }
            set
            {
                m_Comments.Value = value;
            }
        }

        /// <summary>
        /// The only Int16 column in this class, so the property is a short and reads through
        /// GetInt16 rather than GetInt32.
        /// </summary>
        private TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, FieldsDescription.GroupNum, DbType.Int16);
        public short GroupNum
        {
            get => m_GroupNum.GetInt16();
            set => m_GroupNum.Value = value;
        }

        /// <summary>
        /// Int32 column; like the other Int32 properties it reads through GetInt32 and writes the
        /// int straight into Value.
        /// </summary>
        private TableAdapterField m_CompanyID = new TableAdapterField(FieldsName.CompanyID, FieldsDescription.CompanyID, DbType.Int32);
        public int CompanyID
        {
            get => m_CompanyID.GetInt32();
            set => m_CompanyID.Value = value;
        }

        private TableAdapterField m_Agreement = new TableAdapterField(FieldsName.Agreement, FieldsDescription.Agreement, DbType.Int32);
        public int Agreement
        {
            get => m_Agreement.GetInt32();
            set => m_Agreement.Value = value;
        }

        private TableAdapterField m_ContractCode = new TableAdapterField(FieldsName.ContractCode, FieldsDescription.ContractCode, DbType.Int32);
        public int ContractCode
        {
            get => m_ContractCode.GetInt32();
            set => m_ContractCode.Value = value;
        }

        /// <summary>
        /// Source and SplIDSeparation are separate Int32 columns, and Source is stored apart from
        /// IntegrationSource above.
        /// </summary>
        private TableAdapterField m_Source = new TableAdapterField(FieldsName.Source, FieldsDescription.Source, DbType.Int32);
        public int Source
        {
            get => m_Source.GetInt32();
            set => m_Source.Value = value;
        }

        private TableAdapterField m_SplIDSeparation = new TableAdapterField(FieldsName.SplIDSeparation, FieldsDescription.SplIDSeparation, DbType.Int32);
        public int SplIDSeparation
        {
            get => m_SplIDSeparation.GetInt32();
            set => m_SplIDSeparation.Value = value;
        }

        /// <summary>
        /// DateTime column kept as assigned; nothing in this class stamps it.
        /// </summary>
        private TableAdapterField m_PrintedIn = new TableAdapterField(FieldsName.PrintedIn, FieldsDescription.PrintedIn, DbType.DateTime);
        public DateTime PrintedIn
        {
            get => m_PrintedIn.GetDateTime();
            set => m_PrintedIn.Value = value;
        }

        /// <summary>
        /// Backs both ObjType as an int and ObjTypeEnum as the SAPbobsCOM BoObjectTypes
        /// enumeration, so one stored number serves both accessors.
        /// </summary>
        private TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, FieldsDescription.ObjType, DbType.Int32);
        public int ObjType
        {
            get => m_ObjType.GetInt32();
            set => m_ObjType.Value = value;
        }

        /// <summary>
        /// Casts the stored int to BoObjectTypes and back, so it and ObjType always report the same
        /// value.
        /// </summary>
        public BoObjectTypes ObjTypeEnum
        {
            get => (BoObjectTypes)m_ObjType.GetInt32();
            set => m_ObjType.Value = (int)value;
        }

        private TableAdapterField m_DocNum = new TableAdapterField(FieldsName.DocNum, FieldsDescription.DocNum, DbType.Int32);
        public int DocNum
        {
            get => m_DocNum.GetInt32();
            set => m_DocNum.Value = value;
        }

        /// <summary>
        /// Text field with the number 254; NfRef is stored as text while DocRef further down is an
        /// Int32.
        /// </summary>
        private TableAdapterField m_NfRef = new TableAdapterField(FieldsName.NfRef, FieldsDescription.NfRef, 254);
        public string NfRef
        {
            get => m_NfRef.GetString();
            set => m_NfRef.Value = value;
        }

        /// <summary>
        /// Boolean column read through GetBoolean, like IsFinalized, AllowChangePartner and
        /// AvailableProduct.
        /// </summary>
        private TableAdapterField m_Programed = new TableAdapterField(FieldsName.Programed, FieldsDescription.Programed, DbType.Boolean);
        public bool Programed
        {
            get => m_Programed.GetBoolean();
            set => m_Programed.Value = value;
        }

        /// <summary>
        /// Header and Footer are text fields with the number 4000 and are stored as separate
        /// columns.
        /// </summary>
        private TableAdapterField m_Header = new TableAdapterField(FieldsName.Header, FieldsDescription.Header, 4000);
        public string Header
        {
            get
            {
                return m_Header.GetString();
            }
            set
            {
                m_Header.Value = value;
            }
        }

        private TableAdapterField m_Footer = new TableAdapterField(FieldsName.Footer, FieldsDescription.Footer, 4000);
        public string Footer
        {
            get
            {
                return m_Footer.GetString();
            }
            set
            {
                m_Footer.Value = value;
            }
        }

        /// <summary>
        /// DiscountTaxValue and DiscountPrcCondPayment are decimal columns stored as given; nothing
        /// here ties them to DiscPrcnt or DiscSum.
        /// </summary>
        private TableAdapterField m_DiscountTaxValue = new TableAdapterField(FieldsName.DiscountTaxValue, FieldsDescription.DiscountTaxValue, DbType.Decimal);
        public decimal DiscountTaxValue
        {
            get => m_DiscountTaxValue.GetDecimal();
            set => m_DiscountTaxValue.Value = value;
        }

        private TableAdapterField m_DiscountPrcCondPayment = new TableAdapterField(FieldsName.DiscountPrcCondPayment, FieldsDescription.DiscountPrcCondPayment, DbType.Decimal);
        public decimal DiscountPrcCondPayment
        {
            get => m_DiscountPrcCondPayment.GetDecimal();
            set => m_DiscountPrcCondPayment.Value = value;
        }

        /// <summary>
        /// Int32 reference whose kind is given by DocRefTypeId further down; the two are set
        /// separately, so the caller keeps them matched.
        /// </summary>
        private TableAdapterField m_DocRef = new TableAdapterField(FieldsName.DocRef, FieldsDescription.DocRef, DbType.Int32);
        public int DocRef
        {
            get => m_DocRef.GetInt32();
            set => m_DocRef.Value = value;
        }

        /// <summary>
        /// Backs StatusImportId as an int and StatusImportEnum as ImportStatusEnum, both over this
        /// single field.
        /// </summary>
        private TableAdapterField m_StatusImportId = new TableAdapterField(FieldsName.StatusImportId, FieldsDescription.StatusImportId, DbType.Int32);
        public int StatusImportId
        {
            get
            {
                return m_StatusImportId.GetInt32();
            }
            set
            {
                m_StatusImportId.Value = value;
            }
        }
        /// <summary>
        /// Casts between ImportStatusEnum and the stored int, so it and StatusImportId always read
        /// the same value.
        /// </summary>
        public ImportStatusEnum StatusImportEnum
        {
            get => (ImportStatusEnum)m_StatusImportId.GetInt32();
            set => m_StatusImportId.Value = (int)value;
        }

        /// <summary>
        /// Text field with the number 1000.
        /// </summary>
        private TableAdapterField m_FileName = new TableAdapterField(FieldsName.FileName, FieldsDescription.FileName, 1000);
        public string FileName
        {
            get
            {
                return m_FileName.GetString();
            }
            set
            {
                m_FileName.Value = value;
            }
        }

        /// <summary>
        /// Start and end of the import are two independent DateTime columns; unlike DateAdd,
        /// nothing in this class stamps either of them.
        /// </summary>
        private TableAdapterField m_DateTimeStartImportation = new TableAdapterField(FieldsName.DateTimeStartImportation, FieldsDescription.DateTimeStartImportation, DbType.DateTime);
        public DateTime DateTimeStartImportation
        {
            get => m_DateTimeStartImportation.GetDateTime();
            set => m_DateTimeStartImportation.Value = value;
        }

        private TableAdapterField m_DateTimeEndImportation = new TableAdapterField(FieldsName.DateTimeEndImportation, FieldsDescription.DateTimeEndImportation, DbType.DateTime);
        public DateTime DateTimeEndImportation
        {
            get => m_DateTimeEndImportation.GetDateTime();
            set => m_DateTimeEndImportation.Value = value;
        }

        /// <summary>
        /// Two separate columns: m_StatusIntegration is reached only through the enum property
        /// StatusIntegration, and m_StatusIntegrationId only through the int property
        /// StatusIntegrationId, so setting one never changes the other.
        /// </summary>
        private TableAdapterField m_StatusIntegration = new TableAdapterField(FieldsName.StatusIntegration, FieldsDescription.StatusIntegration, DbType.Int32);
        private TableAdapterField m_StatusIntegrationId = new TableAdapterField(FieldsName.StatusIntegrationId, FieldsDescription.StatusIntegrationId, DbType.Int32);
        public int StatusIntegrationId
        {
            get
            {
                return m_StatusIntegrationId.GetInt32();
            }
            set
            {
                m_StatusIntegrationId.Value = value;
            }
        }
        /// <summary>
        /// Casts the value of m_StatusIntegration, not m_StatusIntegrationId, to
        /// StatusIntegrationEnum and back.
        /// </summary>
        public StatusIntegrationEnum StatusIntegration
        {
            get => (StatusIntegrationEnum)m_StatusIntegration.GetInt32();
            set => m_StatusIntegration.Value = (int)value;
        }

        /// <summary>
        /// Text field with the number 10.
        /// </summary>
        private TableAdapterField m_VersionLayout = new TableAdapterField(FieldsName.VersionLayout, FieldsDescription.VersionLayout, 10);
        public string VersionLayout
        {
            get
            {
                return m_VersionLayout.GetString();
            }
            set
            {
                m_VersionLayout.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 20; no format check is made in this class, so whatever string
        /// is assigned is handed to the field.
        /// </summary>
        private TableAdapterField m_CpfCnpjClient = new TableAdapterField(FieldsName.CpfCnpjClient, FieldsDescription.CpfCnpjClient, 20);
        public string CpfCnpjClient
        {
            get
            {
                return m_CpfCnpjClient.GetString();
            }
            set
            {
                m_CpfCnpjClient.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 100; no validation of its content is made in this class.
        /// </summary>
        private TableAdapterField m_EmailClient = new TableAdapterField(FieldsName.EmailClient, FieldsDescription.EmailClient, 100);
        public string EmailClient
        {
            get
            {
                return m_EmailClient.GetString();
            }
            set
            {
                m_EmailClient.Value = value;
            }
        }

        /// <summary>
        /// Text field with the number 20, matching CpfCnpjClient; the two are independent columns.
        /// </summary>
        private TableAdapterField m_CpfCnpjDistributor = new TableAdapterField(FieldsName.CpfCnpjDistributor, FieldsDescription.CpfCnpjDistributor, 20);
        public string CpfCnpjDistributor
        {
            get
            {
                return m_CpfCnpjDistributor.GetString();
            }
            set
            {
                m_CpfCnpjDistributor.Value = value;
            }
        }
        /// <summary>
        /// SiglaIndustry, TypeOrder and RecalculationDiscount are text fields with the number 20,
        /// each read through GetString.
        /// </summary>
        private TableAdapterField m_SiglaIndustry = new TableAdapterField(FieldsName.SiglaIndustry, FieldsDescription.SiglaIndustry, 20);
        public string SiglaIndustry
        {
            get
            {
                return m_SiglaIndustry.GetString();
            }
            set
            {
                m_SiglaIndustry.Value = value;
            }
        }
        private TableAdapterField m_TypeOrder = new TableAdapterField(FieldsName.TypeOrder, FieldsDescription.TypeOrder, 20);
        public string TypeOrder
        {
            get
            {
                return m_TypeOrder.GetString();
            }
            set
            {
                m_TypeOrder.Value = value;
            }
        }
        private TableAdapterField m_RecalculationDiscount = new TableAdapterField(FieldsName.RecalculationDiscount, FieldsDescription.RecalculationDiscount, 20);
        public string RecalculationDiscount
        {
            get
            {
                return m_RecalculationDiscount.GetString();
            }
            set
            {
                m_RecalculationDiscount.Value = value;
            }
        }
        /// <summary>
        /// Text field with the number 5, smaller than the 20 used by the two CPF/CNPJ value fields.
        /// </summary>
        private TableAdapterField m_IndicatedCpfOrCnpj = new TableAdapterField(FieldsName.IndicatedCpfOrCnpj, FieldsDescription.IndicatedCpfOrCnpj, 5);
        public string IndicatedCpfOrCnpj
        {
            get
            {
                return m_IndicatedCpfOrCnpj.GetString();
            }
            set
            {
                m_IndicatedCpfOrCnpj.Value = value;
            }
        }
        /// <summary>
        /// Text field with the number 50, the same as ShipToCode and PayToCode.
        /// </summary>
        private TableAdapterField m_PointCommercial = new TableAdapterField(FieldsName.PointCommercial, FieldsDescription.PointCommercial, 50);
        public string PointCommercial
        {
            get
            {
                return m_PointCommercial.GetString();
            }
            set
            {
                m_PointCommercial.Value = value;
            }
        }
        /// <summary>
        /// Text field with the number 20.
        /// </summary>
        private TableAdapterField m_CodeReanson = new TableAdapterField(FieldsName.CodeReanson, FieldsDescription.CodeReanson, 20);
        public string CodeReanson
        {
            get
            {
                return m_CodeReanson.GetString();
            }
            set
            {
                m_CodeReanson.Value = value;
            }
        }
        /// <summary>
        /// Boolean column whose stored name is the FieldsName literal, not the member name.
        /// </summary>
        private TableAdapterField m_IsFinalized = new TableAdapterField(FieldsName.IsFinalized, FieldsDescription.IsFinalized, DbType.Boolean);
        public bool IsFinalized
        {
            get => m_IsFinalized.GetBoolean();
            set => m_IsFinalized.Value = value;
        }
        /// <summary>
        /// TermNegotiated and TypeSale are Int32 columns read through GetInt32.
        /// </summary>
        private TableAdapterField m_TermNegotiated = new TableAdapterField(FieldsName.TermNegotiated, FieldsDescription.TermNegotiated, DbType.Int32);
        public int TermNegotiated
        {
            get => m_TermNegotiated.GetInt32();
            set => m_TermNegotiated.Value = value;
        }
        private TableAdapterField m_TypeSale = new TableAdapterField(FieldsName.TypeSale, FieldsDescription.TypeSale, DbType.Int32);
        public int TypeSale
        {
            get => m_TypeSale.GetInt32();
            set => m_TypeSale.Value = value;
        }
        /// <summary>
        /// Decimal column; nothing here computes it from Profitability or the totals.
        /// </summary>
        private TableAdapterField m_Margin = new TableAdapterField(FieldsName.Margin, FieldsDescription.Margin, DbType.Decimal);
        public decimal Margin
        {
            get => m_Margin.GetDecimal();
            set => m_Margin.Value = value;
        }

        /// <summary>
        /// Text field with the number 3.
        /// </summary>
        private TableAdapterField m_Currency = new TableAdapterField(FieldsName.Currency, FieldsDescription.Currency, 3);

        public string Currency
        {
            get
            {
                return m_Currency.GetString();
            }
            set
            {
                m_Currency.Value = value;
            }
        }

        private TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, FieldsDescription.Project, 20);

        public string Project
        {
            get
            {
                return m_Project.GetString();
            }
            set
            {
                m_Project.Value = value;
            }
        }

        /// <summary>
        /// Int32 column read through GetInt32.
        /// </summary>
        private TableAdapterField m_Classification = new TableAdapterField(FieldsName.Classification, FieldsDescription.Classification, DbType.Int32);

        public int Classification
        {
            get => m_Classification.GetInt32();
            set => m_Classification.Value = value;
        }

        /// <summary>
        /// Text field with the number 100, separate from the Int32 Id of this row.
        /// </summary>
        private TableAdapterField m_ContractOriginId = new TableAdapterField(FieldsName.ContractOriginId, FieldsDescription.ContractOriginId, 100);

        public string ContractOriginId
        {
            get
            {
                return m_ContractOriginId.GetString();
            }
            set
            {
                m_ContractOriginId.Value = value;
            }
        }

        /// <summary>
        /// ProBonoRelationShip, ExpensesRefund, AllowAdvance and Royalties are text fields with the
        /// number 1 read as strings, while AllowChangePartner and AvailableProduct further down are
        /// Boolean columns.
        /// </summary>
        private TableAdapterField m_ProBonoRelationShip = new TableAdapterField(FieldsName.ProBonoRelationShip, FieldsDescription.ProBonoRelationShip, 1);

        public string ProBonoRelationShip
        {
            get
            {
                return m_ProBonoRelationShip.GetString();
            }
            set
            {
                m_ProBonoRelationShip.Value = value;
            }
        }

        private TableAdapterField m_ExpensesRefund = new TableAdapterField(FieldsName.ExpensesRefund, FieldsDescription.ExpensesRefund, 1);

        public string ExpensesRefund
        {
            get
            {
                return m_ExpensesRefund.GetString();
            }
            set
            {
                m_ExpensesRefund.Value = value;
            }
        }

        /// <summary>
        /// ObjectOfTheContract and Fine are text fields with the number 4000.
        /// </summary>
        private TableAdapterField m_ObjectOfTheContract = new TableAdapterField(FieldsName.ObjectOfTheContract, FieldsDescription.ObjectOfTheContract, 4000);

        public string ObjectOfTheContract
        {
            get
            {
                return m_ObjectOfTheContract.GetString();
            }
            set
            {
                m_ObjectOfTheContract.Value = value;
            }
        }

        private TableAdapterField m_Fine = new TableAdapterField(FieldsName.Fine, FieldsDescription.Fine, 4000);

        public string Fine
        {
            get
            {
                return m_Fine.GetString();
            }
            set
            {
                m_Fine.Value = value;
            }
        }

        private TableAdapterField m_AllowAdvance = new TableAdapterField(FieldsName.AllowAdvance, FieldsDescription.AllowAdvance, 1);

        public string AllowAdvance
        {
            get
            {
                return m_AllowAdvance.GetString();
            }
            set
            {
                m_AllowAdvance.Value = value;
            }
        }

        private TableAdapterField m_Royalties = new TableAdapterField(FieldsName.Royalties, FieldsDescription.Royalties, 1);

        public string Royalties
        {
            get
            {
                return m_Royalties.GetString();
            }
            set
            {
                m_Royalties.Value = value;
            }
        }
        /// <summary>
        /// Text companion to Royalties with the number 4000, stored as its own column.
        /// </summary>
        private TableAdapterField m_RoyaltiesDesc = new TableAdapterField(FieldsName.RoyaltiesDesc, FieldsDescription.RoyaltiesDesc, 4000);

        public string RoyaltiesDesc
        {
            get
            {
                return m_RoyaltiesDesc.GetString();
            }
            set
            {
                m_RoyaltiesDesc.Value = value;
            }
        }

        /// <summary>
        /// Backs DocRefTypeId as an int and DocRefTypeEnum as the enum, both over this single
        /// field.
        /// </summary>
        private TableAdapterField m_DocRefTypeId = new TableAdapterField(FieldsName.DocRefTypeId, FieldsDescription.DocRefTypeId, DbType.Int32);
        public int DocRefTypeId
        {
            get
            {
                return m_DocRefTypeId.GetInt32();
            }
            set
            {
                m_DocRefTypeId.Value = value;
            }
        }
        /// <summary>
        /// Casts between DocRefTypeEnum and the stored int, so it and DocRefTypeId always agree.
        /// </summary>
        public DocRefTypeEnum DocRefTypeEnum
        {
            get => (DocRefTypeEnum)m_DocRefTypeId.GetInt32();
            set => m_DocRefTypeId.Value = (int)value;
        }

        /// <summary>
        /// Int32 column read through GetInt32.
        /// </summary>
        private TableAdapterField m_ArchiveId = new TableAdapterField(FieldsName.ArchiveId, FieldsDescription.ArchiveId, DbType.Int32);
        public int ArchiveId
        {
            get
            {
                return m_ArchiveId.GetInt32();
            }
            set
            {
                m_ArchiveId.Value = value;
            }
        }

        /// <summary>
        /// Backs ContractType as an int and ContractTypeEnum as the enum; IsContractTypeCustomer
        /// reads through the enum.
        /// </summary>
        private TableAdapterField m_ContractType = new TableAdapterField(FieldsName.ContractType, FieldsDescription.ContractType, DbType.Int32);
        public int ContractType
        {
            get
            {
                return m_ContractType.GetInt32();
            }
            set
            {
                m_ContractType.Value = value;
            }
        }
        /// <summary>
        /// The getter casts the stored int to ContractTypeEnum, sharing the field with
        /// ContractType.
        /// </summary>
        public ContractTypeEnum ContractTypeEnum
        {
            get => (ContractTypeEnum)m_ContractType.GetInt32();
            set => m_ContractType.Value = value;
        }

        /// <summary>
        /// Int32 column read through GetInt32.
        /// </summary>
        private TableAdapterField m_AlternativeId = new TableAdapterField(FieldsName.AlternativeId, FieldsDescription.AlternativeId, DbType.Int32);
        public int AlternativeId
        {
            get
            {
                return m_AlternativeId.GetInt32();
            }
            set
            {
                m_AlternativeId.Value = value;
            }
        }

        /// <summary>
        /// Boolean column read through GetBoolean.
        /// </summary>
        private TableAdapterField m_AllowChangePartner = new TableAdapterField(FieldsName.AllowChangePartner, FieldsDescription.AllowChangePartner, DbType.Boolean);
        public bool AllowChangePartner
        {
            get
            {
                return m_AllowChangePartner.GetBoolean();
            }
            set
            {
                m_AllowChangePartner.Value = value;
            }
        }

        /// <summary>
        /// Boolean column read through GetBoolean.
        /// </summary>
        private TableAdapterField m_AvailableProduct = new TableAdapterField(FieldsName.AvailableProduct, FieldsDescription.AvailableProduct, DbType.Boolean);
        public bool AvailableProduct
        {
            get
            {
                return m_AvailableProduct.GetBoolean();
            }
            set
            {
                m_AvailableProduct.Value = value;
            }
        }

        /// <summary>
        /// Backs ProductSaleReportType as an int and ProductSaleReportTypeEnum as the enum.
        /// </summary>
        private TableAdapterField m_ProductSaleReportType = new TableAdapterField(FieldsName.ProductSaleReportType, FieldsDescription.ProductSaleReportType, DbType.Int32);
        public int ProductSaleReportType
        {
            get
            {
                return m_ProductSaleReportType.GetInt32();
            }
            set
            {
                m_ProductSaleReportType.Value = value;
            }
        }
        /// <summary>
        /// Unlike the other enum twins, goes through the ProductSaleReportType property rather than
        /// the field directly, so it uses the same GetInt32 read and Value write and stays equal to
        /// that property.
        /// </summary>
        public ProductSaleReportTypeEnum ProductSaleReportTypeEnum
        {
            get => (ProductSaleReportTypeEnum)ProductSaleReportType;
            set => ProductSaleReportType = (int)value;
        }

        /// <summary>
        /// Filled by the before-add handler from the server date, so a value a caller sets before
        /// an add is replaced then; after the add it is only changed by assigning it directly.
        /// </summary>
        private TableAdapterField m_DateAdd = new TableAdapterField(FieldsName.DateAdd, FieldsDescription.DateAdd, DbType.DateTime);
        public DateTime DateAdd
        {
            get => m_DateAdd.GetDateTime();
            set => m_DateAdd.Value = value;
        }

        /// <summary>
        /// Int32 column read through GetInt32.
        /// </summary>
        private TableAdapterField m_PlaceId = new TableAdapterField(FieldsName.PlaceId, FieldsDescription.PlaceId, DbType.Int32);
        public int PlaceId
        {
            get => m_PlaceId.GetInt32();
            set => m_PlaceId.Value = value;
        }
        #endregion
        #region Metodos
        /// <summary>
        /// True only when IntegrationSourceEnum equals SalesQuotation; since it reads the same
        /// field as IntegrationSource, setting either accessor changes the answer.
        /// </summary>
        public bool IsSourceSalesQuotation() => IntegrationSourceEnum == IntegrationSourceEnum.SalesQuotation;
        /// <summary>
        /// True only when ContractTypeEnum equals Customer; it reads the field shared with
        /// ContractType, so setting either accessor changes the answer.
        /// </summary>
        public bool IsContractTypeCustomer() => ContractTypeEnum == ContractTypeEnum.Customer;
        #endregion
    }
}
