/*
 * Describes the company's marketing documents by type and maps their tables. An
 * eDocumentObjectType value drives everything. ObjectCode turns it into the number stored in
 * ObjType, and TableCode into the three letters each adapter's table name is built from: O plus
 * the letters for the header, the letters plus a suffix for lines, expenses, installments, down
 * payments and the tax extension. Document keeps its child rows in lists and reads lines and the
 * tax extension on demand through FillLines and FillTaxExtension; both query by DocEntry, so it
 * must be set first. Every Create override here is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Obberel.DI;

namespace Obberel.DI.B1.Documents
{
    /// <summary>
    /// The marketing documents of the company by their object type (the ERP's object codes).
    /// Callers name the types in several ways; the synonyms share the value of the type they name.
    /// </summary>
    public enum eDocumentObjectType
    {
        /// <summary>
        /// None shares 0 with its alias doStandardObj. TableCode throws for it,
        /// GetDocTransactionType gives trSales, and GetName falls back to the enum's own name.
        /// </summary>
        None = 0,
        /// <summary>
        /// These numbers are what ObjectCode returns and what is written to ObjType. The two
        /// service invoice values further down are the exceptions.
        /// </summary>
        oInvoices = 13,
        oCreditNotes = 14,
        oDeliveryNotes = 15,
        oReturns = 16,
        oOrders = 17,
        oPurchaseInvoices = 18,
        oPurchaseCreditNotes = 19,
        oPurchaseDeliveryNotes = 20,
        oPurchaseReturns = 21,
        oPurchaseOrders = 22,
        oQuotations = 23,
        /// <summary>
        /// oDrafts maps to the DRF tables. It has no purchase case in GetDocTransactionType, so it
        /// is always reported as a sales document.
        /// </summary>
        oDrafts = 112,
        oDownPayments = 203,
        oPurchaseDownPayments = 204,
        oPurchaseQuotations = 540000006,
        /// <summary>
        /// oContracts has a display name in GetName but no case in TableCode. Building any adapter
        /// of this file for a contract therefore throws.
        /// </summary>
        oContracts = 1250000025,
        oPurchaseRequest = 1470000113,
        /// <summary>
        /// The two service invoice values are not among the stored codes. ObjectCode turns them
        /// into 13 and 18, and TableCode gives them the INV and PCH tables. A service invoice is
        /// therefore written and read back as a plain invoice or purchase invoice.
        /// </summary>
        oInvoicesService = 10013,
        oPurchaseInvoicesService = 10018,
        /// <summary>
        /// From here on every name is an alias of an earlier value. A switch on an alias lands on
        /// the case of the value it shares, so Invoice, OINV and Faturas all hit the oInvoices case
        /// in every method below.
        /// </summary>
        CONTRACT = oContracts,
        Contracts = oContracts,
        /// <summary>
        /// The upper-case DELIVERIES, INVOICES and ORDERS name the purchase types, while Delivery,
        /// Invoice and Order name the sales ones. For these names the letter case alone decides
        /// which document and which table is selected.
        /// </summary>
        DELIVERIES = oPurchaseDeliveryNotes,
        Delivery = oDeliveryNotes,
        DownPayment = oDownPayments,
        DownPaymentsPurchase = oPurchaseDownPayments,
        DownPaymentsSales = oDownPayments,
        DrafOrders = oDrafts,
        Faturas = oInvoices,
        INVOICES = oPurchaseInvoices,
        Invoice = oInvoices,
        InvoiceEntrada = oPurchaseInvoices,
        InvoiceSaida = oInvoices,
        NF_Devolucao = oReturns,
        NotaFiscalEntrada = oPurchaseInvoices,
        OINV = oInvoices,
        ORDERS = oPurchaseOrders,
        Order = oOrders,
        Orders = oOrders,
        PedidoCompras = oPurchaseOrders,
        PurchaseInvoice = oPurchaseInvoices,
        PurchaseOrder = oPurchaseOrders,
        PurchaseOrders = oPurchaseOrders,
        PurchaseQuotation = oPurchaseQuotations,
        PurchaseQuotations = oPurchaseQuotations,
        PurchaseRequest = oPurchaseRequest,
        Purchase_Invoice = oPurchaseInvoices,
        Purchase_Order = oPurchaseOrders,
        Quotation = oQuotations,
        QuotationEntrada = oPurchaseQuotations,
        Quotations = oQuotations,
        Returns = oReturns,
        SaleOrder = oOrders,
        SalesOrder = oOrders,
        SalesQuotation = oQuotations,
        doOrder = oOrders,
        doPurchaseOrder = oPurchaseOrders,
        doPurchaseQuotation = oPurchaseQuotations,
        doPurchaseRequest = oPurchaseRequest,
        doQuotation = oQuotations,
        /// <summary>
        /// doStandardObj is 0 like None, so it has no table and no display name of its own.
        /// </summary>
        doStandardObj = None,
        dot_Order = oOrders,
        dot_PurchaseOrder = oPurchaseOrders,
        dot_PurchaseQuotation = oPurchaseQuotations,
        dot_PurchaseRequest = oPurchaseRequest,
        dot_Quotation = oQuotations,
        eDocumentObjectTypePurchaseRequest = oPurchaseRequest,
        /// <summary>
        /// oQuotation, without the final s, is only an alias of oQuotations, not a separate type.
        /// </summary>
        oQuotation = oQuotations,
        orders = oOrders,
        quotations = oQuotations,
    }

    public static class DocumentObjectTypeExtentions
    {
        /// <summary>
        /// The ERP's object code of the type; service invoices are invoices.
        /// </summary>
        public static int ObjectCode(this eDocumentObjectType type)
        {
            // Example: oInvoicesService (10013) returns 13. SalesOrder, an alias of oOrders,
            // returns 17. Any other value, including None or an integer cast to the enum, is
            // returned unchanged.
            switch (type)
            {
                case eDocumentObjectType.oInvoicesService: return (int)eDocumentObjectType.oInvoices;
                case eDocumentObjectType.oPurchaseInvoicesService: return (int)eDocumentObjectType.oPurchaseInvoices;
                default: return (int)type;
            }
        }

        /// <summary>
        /// The three letters of the document's tables: O + code is the header, code + 1 the lines.
        /// </summary>
        public static string TableCode(this eDocumentObjectType type)
        {
            // Example: oOrders gives RDR, so Document maps ORDR and Line maps RDR1. Service
            // invoices share the letters of their plain invoices. Every adapter constructor in
            // this file calls this method, so all of them fail for types without a case.
            switch (type)
            {
                case eDocumentObjectType.oInvoices:
                case eDocumentObjectType.oInvoicesService: return "INV";
                case eDocumentObjectType.oCreditNotes: return "RIN";
                case eDocumentObjectType.oDeliveryNotes: return "DLN";
                case eDocumentObjectType.oReturns: return "RDN";
                case eDocumentObjectType.oOrders: return "RDR";
                case eDocumentObjectType.oPurchaseInvoices:
                case eDocumentObjectType.oPurchaseInvoicesService: return "PCH";
                case eDocumentObjectType.oPurchaseCreditNotes: return "RPC";
                case eDocumentObjectType.oPurchaseDeliveryNotes: return "PDN";
                case eDocumentObjectType.oPurchaseReturns: return "RPD";
                case eDocumentObjectType.oPurchaseOrders: return "POR";
                case eDocumentObjectType.oQuotations: return "QUT";
                case eDocumentObjectType.oDrafts: return "DRF";
                case eDocumentObjectType.oDownPayments: return "DPI";
                case eDocumentObjectType.oPurchaseDownPayments: return "DPO";
                case eDocumentObjectType.oPurchaseQuotations: return "PQT";
                case eDocumentObjectType.oPurchaseRequest: return "PRQ";
                // None, oContracts and any value without a case reach this throw, and the
                // exception carries the offending value.
                default: throw new ArgumentOutOfRangeException(nameof(type), type, "Tipo de documento sem tabela.");
            }
        }
    }

    /// <summary>
    /// What the code knows of each document type: its number, name, table suffix and side.
    /// </summary>
    public static class DocumentObjectType
    {
        /// <summary>
        /// Returns the raw enum value. Unlike ObjectCode, it gives 10013 for oInvoicesService, not
        /// 13.
        /// </summary>
        public static int ToInt(eDocumentObjectType type) => (int)type;

        /// <summary>
        /// Same result as ToInt: the raw value with no folding of service invoices.
        /// </summary>
        public static int ToInt32(eDocumentObjectType type) => (int)type;

        /// <summary>
        /// Delegates to TableCode, so it throws for the same types.
        /// </summary>
        public static string GetTableNameSufix(eDocumentObjectType type) => type.TableCode();

        /// <summary>
        /// Purchase documents are purchase transactions, the others sales ones.
        /// </summary>
        public static eTransactionType GetDocTransactionType(eDocumentObjectType type)
        {
            // Example: oPurchaseOrders and its alias PedidoCompras return trPurchase. oOrders,
            // oDrafts, oContracts and None fall to the default and return trSales. Only trSales
            // and trPurchase can come back; Including and NotIncluding never do.
            switch (type)
            {
                case eDocumentObjectType.oPurchaseInvoices:
                case eDocumentObjectType.oPurchaseInvoicesService:
                case eDocumentObjectType.oPurchaseCreditNotes:
                case eDocumentObjectType.oPurchaseDeliveryNotes:
                case eDocumentObjectType.oPurchaseReturns:
                case eDocumentObjectType.oPurchaseOrders:
                case eDocumentObjectType.oPurchaseDownPayments:
                case eDocumentObjectType.oPurchaseQuotations:
                case eDocumentObjectType.oPurchaseRequest:
                    return eTransactionType.trPurchase;
                default:
                    return eTransactionType.trSales;
            }
        }

        public static string GetName(eDocumentObjectType type)
        {
            // Gives a Portuguese display name per type. An alias gets the name of the value it
            // shares, so PedidoCompras and PurchaseOrder both read as the purchase order name.
            switch (type)
            {
                case eDocumentObjectType.oInvoices: return "Nota Fiscal de Saída";
                case eDocumentObjectType.oInvoicesService: return "Nota Fiscal de Serviço de Saída";
                case eDocumentObjectType.oCreditNotes: return "Devolução de Nota Fiscal de Saída";
                case eDocumentObjectType.oDeliveryNotes: return "Entrega";
                case eDocumentObjectType.oReturns: return "Devolução";
                case eDocumentObjectType.oOrders: return "Pedido de Venda";
                case eDocumentObjectType.oPurchaseInvoices: return "Nota Fiscal de Entrada";
                case eDocumentObjectType.oPurchaseInvoicesService: return "Nota Fiscal de Serviço de Entrada";
                case eDocumentObjectType.oPurchaseCreditNotes: return "Devolução de Nota Fiscal de Entrada";
                case eDocumentObjectType.oPurchaseDeliveryNotes: return "Recebimento de Mercadorias";
                case eDocumentObjectType.oPurchaseReturns: return "Devolução de Mercadorias";
                case eDocumentObjectType.oPurchaseOrders: return "Pedido de Compra";
                case eDocumentObjectType.oQuotations: return "Cotação de Venda";
                case eDocumentObjectType.oDrafts: return "Esboço";
                case eDocumentObjectType.oDownPayments: return "Adiantamento de Cliente";
                case eDocumentObjectType.oPurchaseDownPayments: return "Adiantamento para Fornecedor";
                case eDocumentObjectType.oPurchaseQuotations: return "Oferta de Compra";
                case eDocumentObjectType.oContracts: return "Contrato";
                case eDocumentObjectType.oPurchaseRequest: return "Solicitação de Compra";
                // Only values without a case get here, in practice None or a cast integer. For 0
                // the printed name may be None or doStandardObj, since both share that value.
                default: return type.ToString();
            }
        }
    }

    /// <summary>
    /// The header of a marketing document of the company (OINV, ORDR, OPOR...), with its lines.
    /// The tables are the company's own: read and written, never created.
    /// </summary>
    public class Document : TableAdapter
    {
        /// <summary>
        /// Column names given to the fields. FillLines indexes Collumns with the Line counterparts
        /// of these strings, so the strings must match the names the fields were built with.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string NumAtCard = "NumAtCard";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string DocNum = "DocNum";
            public static readonly string ObjType = "ObjType";
            public static readonly string CANCELED = "CANCELED";
            public static readonly string DocStatus = "DocStatus";
            public static readonly string DocDate = "DocDate";
            public static readonly string DocDueDate = "DocDueDate";
            public static readonly string TaxDate = "TaxDate";
            public static readonly string CancelDate = "CancelDate";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string DocCur = "DocCur";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string Comments = "Comments";
            public static readonly string Requester = "Requester";
            public static readonly string ReqName = "ReqName";
            public static readonly string PeyMethod = "PeyMethod";
            public static readonly string Project = "Project";
            public static readonly string PayToCode = "PayToCode";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PaidSum = "PaidSum";
            public static readonly string DpmAppl = "DpmAppl";
            public static readonly string DocTotalFC = "DocTotalFC";
            public static readonly string DiscSum = "DiscSum";
            public static readonly string SeqCode = "SeqCode";
            public static readonly string SeriesStr = "SeriesStr";
            public static readonly string Serial = "Serial";
            public static readonly string ShipToCode = "ShipToCode";
            public static readonly string Model = "Model";
            public static readonly string Installmnt = "Installmnt";
            public static readonly string CntctCode = "CntctCode";
            public static readonly string ImportEnt = "ImportEnt";
        }

        /// <summary>
        /// Labels passed as the second argument of each field. Installmnt and ImportEnt have no
        /// entry here, so their fields reuse the column name as label.
        /// </summary>
        public struct Description
        {
            public static readonly string NumAtCard = "NumAtCard";
            public static readonly string SlpCode = "SlpCode";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string DocNum = "DocNum";
            public static readonly string ObjType = "ObjType";
            public static readonly string CANCELED = "CANCELED";
            public static readonly string DocStatus = "DocStatus";
            public static readonly string DocDate = "DocDate";
            public static readonly string DocDueDate = "DocDueDate";
            public static readonly string TaxDate = "TaxDate";
            public static readonly string CancelDate = "CancelDate";
            public static readonly string CardCode = "CardCode";
            public static readonly string CardName = "CardName";
            public static readonly string DocTotal = "DocTotal";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string DocCur = "DocCur";
            public static readonly string BPLId = "BPLId";
            public static readonly string BPLName = "BPLName";
            public static readonly string Comments = "Comments";
            public static readonly string Requester = "Requester";
            public static readonly string ReqName = "ReqName";
            public static readonly string PeyMethod = "PeyMethod";
            public static readonly string Project = "Project";
            public static readonly string PayToCode = "PayToCode";
            public static readonly string GroupNum = "GroupNum";
            public static readonly string PaidSum = "PaidSum";
            public static readonly string DpmAppl = "DpmAppl";
            public static readonly string DocTotalFC = "DocTotalFC";
            public static readonly string DiscSum = "DiscSum";
            public static readonly string SeqCode = "SeqCode";
            public static readonly string SeriesStr = "SeriesStr";
            public static readonly string Serial = "Serial";
            public static readonly string ShipToCode = "ShipToCode";
            public static readonly string Model = "Model";
            public static readonly string CntctCode = "CntctCode";
        }

        /// <summary>
        /// DocEntry is the header's only key. FillLines and FillTaxExtension use the same value to
        /// find the child rows.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, Description.DocEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_DocNum = new TableAdapterField(FieldsName.DocNum, Description.DocNum, DbType.Int32);
        /// <summary>
        /// ObjType is a text field, though the kind is numeric. The constructor and the ObjType
        /// setter write ObjectCode as a decimal string, and the getter reads it back through
        /// GetInt32.
        /// </summary>
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, Description.ObjType, 20);
        private readonly TableAdapterField m_CANCELED = new TableAdapterField(FieldsName.CANCELED, Description.CANCELED, 1);
        private readonly TableAdapterField m_DocStatus = new TableAdapterField(FieldsName.DocStatus, Description.DocStatus, 1);
        private readonly TableAdapterField m_DocDate = new TableAdapterField(FieldsName.DocDate, Description.DocDate, DbType.DateTime);
        private readonly TableAdapterField m_DocDueDate = new TableAdapterField(FieldsName.DocDueDate, Description.DocDueDate, DbType.DateTime);
        private readonly TableAdapterField m_TaxDate = new TableAdapterField(FieldsName.TaxDate, Description.TaxDate, DbType.DateTime);
        private readonly TableAdapterField m_CancelDate = new TableAdapterField(FieldsName.CancelDate, Description.CancelDate, DbType.DateTime);
        private readonly TableAdapterField m_CardCode = new TableAdapterField(FieldsName.CardCode, Description.CardCode, 15);
        private readonly TableAdapterField m_CardName = new TableAdapterField(FieldsName.CardName, Description.CardName, 100);
        /// <summary>
        /// Amounts are decimals read through GetDecimal. DocTotal and DocTotalFC are separate
        /// fields, and nothing here computes one from the other.
        /// </summary>
        private readonly TableAdapterField m_DocTotal = new TableAdapterField(FieldsName.DocTotal, Description.DocTotal, DbType.Decimal);
        private readonly TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, Description.DiscPrcnt, DbType.Decimal);
        private readonly TableAdapterField m_DocCur = new TableAdapterField(FieldsName.DocCur, Description.DocCur, 3);
        private readonly TableAdapterField m_BPLId = new TableAdapterField(FieldsName.BPLId, Description.BPLId, DbType.Int32);
        private readonly TableAdapterField m_BPLName = new TableAdapterField(FieldsName.BPLName, Description.BPLName, 100);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, Description.Comments, 254);
        private readonly TableAdapterField m_Requester = new TableAdapterField(FieldsName.Requester, Description.Requester, 25);
        private readonly TableAdapterField m_ReqName = new TableAdapterField(FieldsName.ReqName, Description.ReqName, 155);
        private readonly TableAdapterField m_PeyMethod = new TableAdapterField(FieldsName.PeyMethod, Description.PeyMethod, 15);
        private readonly TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, Description.Project, 20);
        private readonly TableAdapterField m_PayToCode = new TableAdapterField(FieldsName.PayToCode, Description.PayToCode, 50);
        private readonly TableAdapterField m_GroupNum = new TableAdapterField(FieldsName.GroupNum, Description.GroupNum, DbType.Int32);
        /// <summary>
        /// Installmnt and ImportEnt take their label from FieldsName, since Description has no
        /// entries for them.
        /// </summary>
        private readonly TableAdapterField m_Installmnt = new TableAdapterField(FieldsName.Installmnt, FieldsName.Installmnt, DbType.Int32);
        private readonly TableAdapterField m_PaidSum = new TableAdapterField(FieldsName.PaidSum, Description.PaidSum, DbType.Decimal);
        private readonly TableAdapterField m_DpmAppl = new TableAdapterField(FieldsName.DpmAppl, Description.DpmAppl, DbType.Decimal);
        private readonly TableAdapterField m_DocTotalFC = new TableAdapterField(FieldsName.DocTotalFC, Description.DocTotalFC, DbType.Decimal);
        private readonly TableAdapterField m_DiscSum = new TableAdapterField(FieldsName.DiscSum, Description.DiscSum, DbType.Decimal);
        private readonly TableAdapterField m_SeqCode = new TableAdapterField(FieldsName.SeqCode, Description.SeqCode, DbType.Int32);
        /// <summary>
        /// SeriesStr is a short text field, while Serial and SeqCode are numbers; the three are
        /// kept and set independently.
        /// </summary>
        private readonly TableAdapterField m_SeriesStr = new TableAdapterField(FieldsName.SeriesStr, Description.SeriesStr, 3);
        private readonly TableAdapterField m_Serial = new TableAdapterField(FieldsName.Serial, Description.Serial, DbType.Int32);
        private readonly TableAdapterField m_ShipToCode = new TableAdapterField(FieldsName.ShipToCode, Description.ShipToCode, 50);
        private readonly TableAdapterField m_Model = new TableAdapterField(FieldsName.Model, Description.Model, DbType.Int32);
        private readonly TableAdapterField m_SlpCode = new TableAdapterField(FieldsName.SlpCode, Description.SlpCode, DbType.Int32);
        private readonly TableAdapterField m_NumAtCard = new TableAdapterField(FieldsName.NumAtCard, Description.NumAtCard, 100);
        private readonly TableAdapterField m_CntctCode = new TableAdapterField(FieldsName.CntctCode, Description.CntctCode, DbType.Int32);
        private readonly TableAdapterField m_ImportEnt = new TableAdapterField(FieldsName.ImportEnt, FieldsName.ImportEnt, DbType.Int32);

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public int DocNum { get { return m_DocNum.GetInt32(); } set { m_DocNum.Value = value; } }
        public string CANCELED { get { return m_CANCELED.GetString(); } set { m_CANCELED.Value = value; } }
        public string DocStatus { get { return m_DocStatus.GetString(); } set { m_DocStatus.Value = value; } }
        public DateTime DocDate { get { return m_DocDate.GetDateTime(); } set { m_DocDate.Value = value; } }
        public DateTime DocDueDate { get { return m_DocDueDate.GetDateTime(); } set { m_DocDueDate.Value = value; } }
        public DateTime TaxDate { get { return m_TaxDate.GetDateTime(); } set { m_TaxDate.Value = value; } }
        public DateTime CancelDate { get { return m_CancelDate.GetDateTime(); } set { m_CancelDate.Value = value; } }
        public string CardCode { get { return m_CardCode.GetString(); } set { m_CardCode.Value = value; } }
        public string CardName { get { return m_CardName.GetString(); } set { m_CardName.Value = value; } }
        public decimal DocTotal { get { return m_DocTotal.GetDecimal(); } set { m_DocTotal.Value = value; } }
        public decimal DiscPrcnt { get { return m_DiscPrcnt.GetDecimal(); } set { m_DiscPrcnt.Value = value; } }
        public string DocCur { get { return m_DocCur.GetString(); } set { m_DocCur.Value = value; } }
        public int BPLId { get { return m_BPLId.GetInt32(); } set { m_BPLId.Value = value; } }
        public string BPLName { get { return m_BPLName.GetString(); } set { m_BPLName.Value = value; } }
        public string Comments { get { return m_Comments.GetString(); } set { m_Comments.Value = value; } }
        public string Requester { get { return m_Requester.GetString(); } set { m_Requester.Value = value; } }
        public string ReqName { get { return m_ReqName.GetString(); } set { m_ReqName.Value = value; } }
        public string PeyMethod { get { return m_PeyMethod.GetString(); } set { m_PeyMethod.Value = value; } }
        public string Project { get { return m_Project.GetString(); } set { m_Project.Value = value; } }
        public string PayToCode { get { return m_PayToCode.GetString(); } set { m_PayToCode.Value = value; } }
        public int GroupNum { get { return m_GroupNum.GetInt32(); } set { m_GroupNum.Value = value; } }
        public int Installmnt { get { return m_Installmnt.GetInt32(); } set { m_Installmnt.Value = value; } }
        public decimal PaidSum { get { return m_PaidSum.GetDecimal(); } set { m_PaidSum.Value = value; } }
        /// <summary>The down payment already drawn on the document (DpmAppl).</summary>
        public decimal DpmAppl { get { return m_DpmAppl.GetDecimal(); } set { m_DpmAppl.Value = value; } }
        public decimal DocTotalFC { get { return m_DocTotalFC.GetDecimal(); } set { m_DocTotalFC.Value = value; } }
        public decimal DiscSum { get { return m_DiscSum.GetDecimal(); } set { m_DiscSum.Value = value; } }
        public int SeqCode { get { return m_SeqCode.GetInt32(); } set { m_SeqCode.Value = value; } }
        public string SeriesStr { get { return m_SeriesStr.GetString(); } set { m_SeriesStr.Value = value; } }
        public int Serial { get { return m_Serial.GetInt32(); } set { m_Serial.Value = value; } }
        public string ShipToCode { get { return m_ShipToCode.GetString(); } set { m_ShipToCode.Value = value; } }
        public int Model { get { return m_Model.GetInt32(); } set { m_Model.Value = value; } }
        public int SlpCode { get { return m_SlpCode.GetInt32(); } set { m_SlpCode.Value = value; } }
        public int CntctCode { get { return m_CntctCode.GetInt32(); } set { m_CntctCode.Value = value; } }
        public string NumAtCard { get { return m_NumAtCard.GetString(); } set { m_NumAtCard.Value = value; } }

        /// <summary>
        /// Uses the Connection singleton's company database and oInvoices. A bare Document
        /// therefore maps OINV with ObjType 13.
        /// </summary>
        public Document() : this(Connection.Instance.ConnectionParameter.CompanyDb, eDocumentObjectType.oInvoices)
        {
        }

        /// <summary>
        /// The table name is O plus TableCode, so oPurchaseOrders gives OPOR. It is fixed here and
        /// does not follow later changes to ObjType.
        /// </summary>
        public Document(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, "O" + documentObjectType.TableCode())
        {
            // Stores ObjectCode rather than the raw value. A document built for oInvoicesService
            // is written as 13, and its ObjType property reads back oInvoices.
            m_ObjType.Value = documentObjectType.ObjectCode().ToString();
        }

        /// <summary>
        /// Empty, so Create on a document adapter does nothing.
        /// </summary>
        public override void Create()
        {
        }

        /// <summary>
        /// Child adapters built by FillLines and the TaxExtension getter take this value to pick
        /// their tables. The setter writes only the stored code and does not touch TableName, so a
        /// document can end up reading lines of another kind's tables than its own header.
        /// </summary>
        public eDocumentObjectType ObjType
        {
            get { return (eDocumentObjectType)m_ObjType.GetInt32(); }
            // Example: setting oPurchaseInvoicesService stores 18, and the getter then returns
            // oPurchaseInvoices.
            set { m_ObjType.Value = value.ObjectCode().ToString(); }
        }

        /// <summary>
        /// The list is get-only: callers can add to or clear it but not replace it. FillLines fills
        /// it from the database.
        /// </summary>
        public List<Line> Lines { get; } = new List<Line>();

        /// <summary>
        /// The installments of the document, given to the document when it is added.
        /// </summary>
        public List<Installment> Installments { get; set; } = new List<Installment>();

        /// <summary>
        /// The down payments the document draws (its table ending in 9), given to the document when it is added.
        /// </summary>
        public List<DocumentDownPaymentsToDraw> DownPaymentsToDraw { get; } = new List<DocumentDownPaymentsToDraw>();

        /// <summary>
        /// The additional expenses of the document (its table ending in 3), given to the document when it is added.
        /// </summary>
        public List<DocumentAdditionalExpenses> Expenses { get; } = new List<DocumentAdditionalExpenses>();

        /// <summary>
        /// Backing field for TaxExtension. It stays null until the getter first runs or a value is
        /// assigned.
        /// </summary>
        private DocumentTaxExtension _taxExtension;

        /// <summary>
        /// The tax extension of the document (its table ending in 12); empty until FillTaxExtension reads it.
        /// </summary>
        public DocumentTaxExtension TaxExtension
        {
            // Built lazily from DBName and the ObjType of that moment. Changing ObjType later does
            // not move an extension that already exists. Example: on an oOrders document the first
            // read binds RDR12.
            get { return _taxExtension ?? (_taxExtension = new DocumentTaxExtension(DBName, ObjType)); }
            // Any value may be assigned; assigning null makes the next read build a fresh, empty
            // extension.
            set { _taxExtension = value; }
        }

        /// <summary>
        /// Reads the lines of the document into Lines; replace empties Lines first.
        /// </summary>
        public void FillLines(bool replace)
        {
            // A template Line bound to this database and to the lines table of the current
            // ObjType. It only supplies the column objects for the query and runs it; it never
            // goes into Lines.
            var line = new Line(DBName, ObjType);
            var query = new TableQuery(line);
            // Filters on this document's DocEntry, so DocEntry must be set before the call. With
            // DocEntry still 0, the query asks for the lines of entry 0.
            query.Where.Add(new QueryParam(line.Collumns[Line.FieldsName.DocEntry], DocEntry));
            // Ordering by LineNum keeps Lines in the document's line order, whatever order the
            // database would return.
            query.OrderBy.Add(new OrderBy(new QueryParam(line.Collumns[Line.FieldsName.LineNum])));
            // Lines is cleared only when replace is true. With replace false, calling twice
            // appends the same lines again, so the list then holds duplicates.
            if (replace)
                Lines.Clear();
            // Each returned row becomes a new Line bound to the same database and kind, filled
            // from that row. No entry shares its field objects with the template or with another
            // entry.
            foreach (DataRow row in line.GetData(query).Rows)
            {
                var read = new Line(DBName, ObjType);
                read.Fill(row);
                Lines.Add(read);
            }
        }

        /// <summary>
        /// Reads the tax extension of the document into TaxExtension.
        /// </summary>
        public void FillTaxExtension()
        {
            // Replaces any earlier extension, including one assigned by a caller, with one built
            // from the current ObjType. GetByKey then loads the row keyed by DocEntry, and its
            // result is not checked here.
            TaxExtension = new DocumentTaxExtension(DBName, ObjType);
            TaxExtension.GetByKey(DocEntry);
        }
    }

    /// <summary>
    /// The tax extension of a marketing document of the company (INV12, RDR12, QUT12...): the main
    /// usage and the incoterms. The tables are the company's own: read and written, never created.
    /// </summary>
    public class DocumentTaxExtension : TableAdapter
    {
        public struct FieldsName
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string MainUsage = "MainUsage";
            public static readonly string Incoterms = "Incoterms";
        }

        public struct Description
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string MainUsage = "MainUsage";
            public static readonly string Incoterms = "Incoterms";
        }

        /// <summary>
        /// DocEntry is the single key and matches the header's entry, so each document has at most
        /// one tax extension row.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, Description.DocEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_MainUsage = new TableAdapterField(FieldsName.MainUsage, Description.MainUsage, 11);
        private readonly TableAdapterField m_Incoterms = new TableAdapterField(FieldsName.Incoterms, Description.Incoterms, 254);

        /// <summary>
        /// The table is TableCode plus 12, so oQuotations gives QUT12. Types without a TableCode
        /// case throw before the base is built.
        /// </summary>
        public DocumentTaxExtension(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "12")
        {
        }

        /// <summary>
        /// A copy of the tax extension of another document.
        /// </summary>
        public DocumentTaxExtension(DocumentTaxExtension taxExtension) : base(taxExtension.DBName, taxExtension.TableName)
        {
            // The base is bound to the source's database and table name before CopyBy runs, so the
            // copy maps the same table as the source.
            CopyBy(taxExtension);
        }

        /// <summary>
        /// Empty, so Create does nothing for the tax extension.
        /// </summary>
        public override void Create()
        {
        }

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public string MainUsage { get { return m_MainUsage.GetString(); } set { m_MainUsage.Value = value; } }
        public string Incoterms { get { return m_Incoterms.GetString(); } set { m_Incoterms.Value = value; } }
    }

    /// <summary>
    /// A line of a marketing document of the company (INV1, RDR1, POR1...).
    /// </summary>
    public class Line : TableAdapter
    {
        /// <summary>
        /// Column names for the line fields. TreeType, UomCode and unitMsr have no Description
        /// entry, so their fields reuse these names as labels.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string AcctCode = "AcctCode";
            public static readonly string ObjType = "ObjType";
            public static readonly string BaseLine = "BaseLine";
            public static readonly string Price = "Price";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string Dscription = "Dscription";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceBefDi = "PriceBefDi";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string LineStatus = "LineStatus";
            public static readonly string BaseType = "BaseType";
            public static readonly string BaseEntry = "BaseEntry";
            public static readonly string TargetType = "TargetType";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Usage = "Usage";
            public static readonly string TaxCode = "TaxCode";
            public static readonly string CSTCode = "CSTCode";
            public static readonly string CFOPCode = "CFOPCode";
            public static readonly string Project = "Project";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string FreeTxt = "FreeTxt";
            public static readonly string TreeType = "TreeType";
            public static readonly string UomCode = "UomCode";
            public static readonly string unitMsr = "unitMsr";
        }

        public struct Description
        {
            public static readonly string AcctCode = "AcctCode";
            public static readonly string ObjType = "ObjType";
            public static readonly string BaseLine = "BaseLine";
            public static readonly string Price = "Price";
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string ItemCode = "ItemCode";
            public static readonly string Dscription = "Dscription";
            public static readonly string Quantity = "Quantity";
            public static readonly string PriceBefDi = "PriceBefDi";
            public static readonly string DiscPrcnt = "DiscPrcnt";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string LineStatus = "LineStatus";
            public static readonly string BaseType = "BaseType";
            public static readonly string BaseEntry = "BaseEntry";
            public static readonly string TargetType = "TargetType";
            public static readonly string WhsCode = "WhsCode";
            public static readonly string Usage = "Usage";
            public static readonly string TaxCode = "TaxCode";
            public static readonly string CSTCode = "CSTCode";
            public static readonly string CFOPCode = "CFOPCode";
            public static readonly string Project = "Project";
            public static readonly string OcrCode = "OcrCode";
            public static readonly string OcrCode2 = "OcrCode2";
            public static readonly string OcrCode3 = "OcrCode3";
            public static readonly string OcrCode4 = "OcrCode4";
            public static readonly string OcrCode5 = "OcrCode5";
            public static readonly string FreeTxt = "FreeTxt";
        }

        /// <summary>
        /// DocEntry and LineNum together key a line. This matches how FillLines selects by DocEntry
        /// and orders by LineNum.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, Description.DocEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, Description.LineNum, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_ItemCode = new TableAdapterField(FieldsName.ItemCode, Description.ItemCode, 50);
        private readonly TableAdapterField m_Dscription = new TableAdapterField(FieldsName.Dscription, Description.Dscription, 200);
        private readonly TableAdapterField m_Quantity = new TableAdapterField(FieldsName.Quantity, Description.Quantity, DbType.Decimal);
        private readonly TableAdapterField m_PriceBefDi = new TableAdapterField(FieldsName.PriceBefDi, Description.PriceBefDi, DbType.Decimal);
        private readonly TableAdapterField m_DiscPrcnt = new TableAdapterField(FieldsName.DiscPrcnt, Description.DiscPrcnt, DbType.Decimal);
        private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, Description.LineTotal, DbType.Decimal);
        /// <summary>
        /// LineStatus is a one-character text field; its property converts it to and from
        /// eDocStatus.
        /// </summary>
        private readonly TableAdapterField m_LineStatus = new TableAdapterField(FieldsName.LineStatus, Description.LineStatus, 1);
        private readonly TableAdapterField m_BaseType = new TableAdapterField(FieldsName.BaseType, Description.BaseType, DbType.Int32);
        private readonly TableAdapterField m_BaseEntry = new TableAdapterField(FieldsName.BaseEntry, Description.BaseEntry, DbType.Int32);
        private readonly TableAdapterField m_TargetType = new TableAdapterField(FieldsName.TargetType, Description.TargetType, DbType.Int32);
        private readonly TableAdapterField m_WhsCode = new TableAdapterField(FieldsName.WhsCode, Description.WhsCode, 8);
        private readonly TableAdapterField m_Usage = new TableAdapterField(FieldsName.Usage, Description.Usage, DbType.Int32);
        private readonly TableAdapterField m_TaxCode = new TableAdapterField(FieldsName.TaxCode, Description.TaxCode, 8);
        private readonly TableAdapterField m_CSTCode = new TableAdapterField(FieldsName.CSTCode, Description.CSTCode, 6);
        private readonly TableAdapterField m_CFOPCode = new TableAdapterField(FieldsName.CFOPCode, Description.CFOPCode, 6);
        private readonly TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, Description.Project, 20);
        private readonly TableAdapterField m_OcrCode = new TableAdapterField(FieldsName.OcrCode, Description.OcrCode, 8);
        private readonly TableAdapterField m_OcrCode2 = new TableAdapterField(FieldsName.OcrCode2, Description.OcrCode2, 8);
        private readonly TableAdapterField m_OcrCode3 = new TableAdapterField(FieldsName.OcrCode3, Description.OcrCode3, 8);
        private readonly TableAdapterField m_OcrCode4 = new TableAdapterField(FieldsName.OcrCode4, Description.OcrCode4, 8);
        private readonly TableAdapterField m_OcrCode5 = new TableAdapterField(FieldsName.OcrCode5, Description.OcrCode5, 8);
        private readonly TableAdapterField m_FreeTxt = new TableAdapterField(FieldsName.FreeTxt, Description.FreeTxt, 100);
        private readonly TableAdapterField m_Price = new TableAdapterField(FieldsName.Price, Description.Price, DbType.Decimal);
        private readonly TableAdapterField m_BaseLine = new TableAdapterField(FieldsName.BaseLine, Description.BaseLine, DbType.Int32);
        private readonly TableAdapterField m_AcctCode = new TableAdapterField(FieldsName.AcctCode, Description.AcctCode, 15);
        /// <summary>
        /// Text field holding ObjectCode as a string, stored the same way as Document's ObjType.
        /// </summary>
        private readonly TableAdapterField m_ObjType = new TableAdapterField(FieldsName.ObjType, Description.ObjType, 20);
        private readonly TableAdapterField m_TreeType = new TableAdapterField(FieldsName.TreeType, FieldsName.TreeType, DbType.Int32);
        private readonly TableAdapterField m_UomCode = new TableAdapterField(FieldsName.UomCode, FieldsName.UomCode, 20);
        private readonly TableAdapterField m_unitMsr = new TableAdapterField(FieldsName.unitMsr, FieldsName.unitMsr, 100);

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public int LineNum { get { return m_LineNum.GetInt32(); } set { m_LineNum.Value = value; } }
        public string ItemCode { get { return m_ItemCode.GetString(); } set { m_ItemCode.Value = value; } }
        public string Dscription { get { return m_Dscription.GetString(); } set { m_Dscription.Value = value; } }
        public decimal Quantity { get { return m_Quantity.GetDecimal(); } set { m_Quantity.Value = value; } }
        public decimal PriceBefDi { get { return m_PriceBefDi.GetDecimal(); } set { m_PriceBefDi.Value = value; } }
        public decimal DiscPrcnt { get { return m_DiscPrcnt.GetDecimal(); } set { m_DiscPrcnt.Value = value; } }
        public decimal LineTotal { get { return m_LineTotal.GetDecimal(); } set { m_LineTotal.Value = value; } }
        public eDocStatus LineStatus { get { return DocStatus.ToDocStatusEnum(m_LineStatus.GetString()); } set { m_LineStatus.Value = DocStatus.ToDocStatusString(value); } }
        /// <summary>
        /// The kind of the document the line was copied from (its object code; -1 when none).
        /// </summary>
        public eDocumentObjectType BaseType { get { return (eDocumentObjectType)m_BaseType.GetInt32(); } set { m_BaseType.Value = (int)value; } }
        public int BaseEntry { get { return m_BaseEntry.GetInt32(); } set { m_BaseEntry.Value = value; } }
        public int TargetType { get { return m_TargetType.GetInt32(); } set { m_TargetType.Value = value; } }
        public string WhsCode { get { return m_WhsCode.GetString(); } set { m_WhsCode.Value = value; } }
        public int Usage { get { return m_Usage.GetInt32(); } set { m_Usage.Value = value; } }
        public string TaxCode { get { return m_TaxCode.GetString(); } set { m_TaxCode.Value = value; } }
        public string CSTCode { get { return m_CSTCode.GetString(); } set { m_CSTCode.Value = value; } }
        public string CFOPCode { get { return m_CFOPCode.GetString(); } set { m_CFOPCode.Value = value; } }
        public string Project { get { return m_Project.GetString(); } set { m_Project.Value = value; } }
        public string OcrCode { get { return m_OcrCode.GetString(); } set { m_OcrCode.Value = value; } }
        public string OcrCode2 { get { return m_OcrCode2.GetString(); } set { m_OcrCode2.Value = value; } }
        public string OcrCode3 { get { return m_OcrCode3.GetString(); } set { m_OcrCode3.Value = value; } }
        public string OcrCode4 { get { return m_OcrCode4.GetString(); } set { m_OcrCode4.Value = value; } }
        public string OcrCode5 { get { return m_OcrCode5.GetString(); } set { m_OcrCode5.Value = value; } }
        public string FreeTxt { get { return m_FreeTxt.GetString(); } set { m_FreeTxt.Value = value; } }
        public decimal Price { get { return m_Price.GetDecimal(); } set { m_Price.Value = value; } }
        public int BaseLine { get { return m_BaseLine.GetInt32(); } set { m_BaseLine.Value = value; } }
        public string AcctCode { get { return m_AcctCode.GetString(); } set { m_AcctCode.Value = value; } }
        /// <summary>
        /// The item tree type of the line (ItemTreeType).
        /// </summary>
        public int TreeType { get { return m_TreeType.GetInt32(); } set { m_TreeType.Value = value; } }
        public string UomCode { get { return m_UomCode.GetString(); } set { m_UomCode.Value = value; } }
        public string unitMsr { get { return m_unitMsr.GetString(); } set { m_unitMsr.Value = value; } }

        /// <summary>
        /// The kind of the document the line belongs to.
        /// </summary>
        public eDocumentObjectType ObjType
        {
            // Example: a line built for oPurchaseInvoicesService stores 18 and reads back
            // oPurchaseInvoices. As in Document, the setter leaves TableName as the constructor
            // built it.
            get { return (eDocumentObjectType)m_ObjType.GetInt32(); }
            set { m_ObjType.Value = value.ObjectCode().ToString(); }
        }

        /// <summary>
        /// The withholding taxes of the line, given to the document when it is added.
        /// </summary>
        public List<DocumentWithholdingTax> WithholdingTaxes { get; } = new List<DocumentWithholdingTax>();

        /// <summary>
        /// Uses the Connection singleton's company database and oInvoices, so a bare Line maps INV1
        /// with ObjType 13.
        /// </summary>
        public Line() : this(Connection.Instance.ConnectionParameter.CompanyDb, eDocumentObjectType.oInvoices)
        {
        }

        /// <summary>
        /// The table is TableCode plus 1, so oOrders gives RDR1. ObjType is preset, so every line
        /// built here already carries its kind before any fill.
        /// </summary>
        public Line(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "1")
        {
            m_ObjType.Value = documentObjectType.ObjectCode().ToString();
        }

        /// <summary>
        /// Chains with oInvoices only so the base setup runs. TableName is then overwritten, so the
        /// copy maps the source's table instead of INV1.
        /// </summary>
        public Line(Line line) : this(line.DBName, eDocumentObjectType.oInvoices)
        {
            TableName = line.TableName;
            // Runs after TableName is set, copying the source's values into this adapter's own
            // fields.
            CopyBy(line);
        }

        public override void Create()
        {
        }
    }

    /// <summary>
    /// A down payment drawn by a marketing document of the company (INV9, PCH9...): the down payment's
    /// entry and the amount drawn. The tables are the company's own: read and written, never created.
    /// </summary>
    public class DocumentDownPaymentsToDraw : TableAdapter
    {
        /// <summary>
        /// This class has no Description struct; each field passes its column name as its label
        /// too.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string BaseAbs = "BaseAbs";
            public static readonly string DrawnSum = "DrawnSum";
            public static readonly string DrawnSumFc = "DrawnSumFc";
        }

        /// <summary>
        /// DocEntry and BaseAbs together form the key, giving one row per pair of document and down
        /// payment entry.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsName.DocEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_BaseAbs = new TableAdapterField(FieldsName.BaseAbs, FieldsName.BaseAbs, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_DrawnSum = new TableAdapterField(FieldsName.DrawnSum, FieldsName.DrawnSum, DbType.Decimal);
        private readonly TableAdapterField m_DrawnSumFc = new TableAdapterField(FieldsName.DrawnSumFc, FieldsName.DrawnSumFc, DbType.Decimal);

        /// <summary>
        /// The table is TableCode plus 9: oInvoices gives INV9 and oPurchaseInvoices gives PCH9.
        /// TableCode throws for types without tables.
        /// </summary>
        public DocumentDownPaymentsToDraw(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "9")
        {
        }

        /// <summary>
        /// A copy of the down payment drawn by another document.
        /// </summary>
        public DocumentDownPaymentsToDraw(DocumentDownPaymentsToDraw downPayment) : base(downPayment.DBName, downPayment.TableName)
        {
            // The base takes the source's database and table before CopyBy, so the copy lands in
            // the same table as the original.
            CopyBy(downPayment);
        }

        public override void Create()
        {
        }

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public int BaseAbs { get { return m_BaseAbs.GetInt32(); } set { m_BaseAbs.Value = value; } }
        public decimal DrawnSum { get { return m_DrawnSum.GetDecimal(); } set { m_DrawnSum.Value = value; } }
        public decimal DrawnSumFc { get { return m_DrawnSumFc.GetDecimal(); } set { m_DrawnSumFc.Value = value; } }
    }

    /// <summary>
    /// An additional expense of a marketing document of the company (INV3, PCH3...). The tables are the
    /// company's own: read and written, never created.
    /// </summary>
    public class DocumentAdditionalExpenses : TableAdapter
    {
        /// <summary>
        /// As with down payments, there is no Description struct; the column names double as
        /// labels.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string LineNum = "LineNum";
            public static readonly string ExpnsCode = "ExpnsCode";
            public static readonly string LineTotal = "LineTotal";
            public static readonly string Comments = "Comments";
            public static readonly string Project = "Project";
        }

        /// <summary>
        /// Keyed on DocEntry and LineNum, giving one expense row per line number of a document.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsName.DocEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_LineNum = new TableAdapterField(FieldsName.LineNum, FieldsName.LineNum, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_ExpnsCode = new TableAdapterField(FieldsName.ExpnsCode, FieldsName.ExpnsCode, DbType.Int32);
        private readonly TableAdapterField m_LineTotal = new TableAdapterField(FieldsName.LineTotal, FieldsName.LineTotal, DbType.Decimal);
        private readonly TableAdapterField m_Comments = new TableAdapterField(FieldsName.Comments, FieldsName.Comments, 254);
        private readonly TableAdapterField m_Project = new TableAdapterField(FieldsName.Project, FieldsName.Project, 20);

        /// <summary>
        /// The table is TableCode plus 3, so oPurchaseInvoices gives PCH3 and oOrders gives RDR3.
        /// </summary>
        public DocumentAdditionalExpenses(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "3")
        {
        }

        /// <summary>
        /// A copy of the additional expense of another document.
        /// </summary>
        public DocumentAdditionalExpenses(DocumentAdditionalExpenses expense) : base(expense.DBName, expense.TableName)
        {
            // Binds to the source's database and table first, then copies its values, so the copy
            // is an expense of the same document kind.
            CopyBy(expense);
        }

        public override void Create()
        {
        }

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public int LineNum { get { return m_LineNum.GetInt32(); } set { m_LineNum.Value = value; } }
        public int ExpnsCode { get { return m_ExpnsCode.GetInt32(); } set { m_ExpnsCode.Value = value; } }
        public decimal LineTotal { get { return m_LineTotal.GetDecimal(); } set { m_LineTotal.Value = value; } }
        public string Comments { get { return m_Comments.GetString(); } set { m_Comments.Value = value; } }
        public string Project { get { return m_Project.GetString(); } set { m_Project.Value = value; } }
    }

    /// <summary>
    /// An installment of a marketing document of the company (INV6, PCH6...).
    /// </summary>
    public class Installment : TableAdapter
    {
        /// <summary>
        /// Column names, also used as labels since the class has no Description struct.
        /// </summary>
        public struct FieldsName
        {
            public static readonly string DocEntry = "DocEntry";
            public static readonly string InstlmntID = "InstlmntID";
            public static readonly string DueDate = "DueDate";
            public static readonly string InstPrcnt = "InstPrcnt";
            public static readonly string InsTotal = "InsTotal";
            public static readonly string WTSum = "WTSum";
        }

        /// <summary>
        /// DocEntry and InstlmntID key an installment, giving one row per installment number of a
        /// document.
        /// </summary>
        private readonly TableAdapterField m_DocEntry = new TableAdapterField(FieldsName.DocEntry, FieldsName.DocEntry, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_InstlmntID = new TableAdapterField(FieldsName.InstlmntID, FieldsName.InstlmntID, DbType.Int32, isKey: true);
        private readonly TableAdapterField m_DueDate = new TableAdapterField(FieldsName.DueDate, FieldsName.DueDate, DbType.DateTime);
        private readonly TableAdapterField m_InstPrcnt = new TableAdapterField(FieldsName.InstPrcnt, FieldsName.InstPrcnt, DbType.Decimal);
        private readonly TableAdapterField m_InsTotal = new TableAdapterField(FieldsName.InsTotal, FieldsName.InsTotal, DbType.Decimal);
        private readonly TableAdapterField m_WTSum = new TableAdapterField(FieldsName.WTSum, FieldsName.WTSum, DbType.Decimal);

        public int DocEntry { get { return m_DocEntry.GetInt32(); } set { m_DocEntry.Value = value; } }
        public int InstlmntID { get { return m_InstlmntID.GetInt32(); } set { m_InstlmntID.Value = value; } }
        public DateTime DueDate { get { return m_DueDate.GetDateTime(); } set { m_DueDate.Value = value; } }
        public decimal InstPrcnt { get { return m_InstPrcnt.GetDecimal(); } set { m_InstPrcnt.Value = value; } }
        public decimal InsTotal { get { return m_InsTotal.GetDecimal(); } set { m_InsTotal.Value = value; } }
        public decimal WTSum { get { return m_WTSum.GetDecimal(); } set { m_WTSum.Value = value; } }

        /// <summary>
        /// Uses the Connection singleton's company database and oInvoices, so a bare Installment
        /// maps INV6.
        /// </summary>
        public Installment() : this(Connection.Instance.ConnectionParameter.CompanyDb, eDocumentObjectType.oInvoices)
        {
        }

        /// <summary>
        /// The table is TableCode plus 6. Unlike Document and Line, this adapter stores no ObjType,
        /// so its kind lives only in the table name.
        /// </summary>
        public Installment(string companyDb, eDocumentObjectType documentObjectType) : base(companyDb, documentObjectType.TableCode() + "6")
        {
        }

        public override void Create()
        {
        }
    }
}
