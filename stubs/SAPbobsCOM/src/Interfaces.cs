// Stand-in for the ERP's DI API (SAPbobsCOM), written from its callers: the business object interfaces they use.
using System;

namespace SAPbobsCOM
{
    /// <summary>The user fields (U_ columns) of a business object or of its current line.</summary>
    public interface UserFields { Fields Fields { get; } }

    public interface Fields
    {
        int Count { get; }
        Field Item(object index);
    }

    public interface Field
    {
        string Name { get; }
        object Value { get; set; }
    }

    public interface Recordset
    {
        void DoQuery(string queryStr);
        bool EoF { get; }
        bool BoF { get; }
        Fields Fields { get; }
        void MoveFirst();
        void MoveNext();
        int RecordCount { get; }
    }

    /// <summary>Reads a business object from its XML form (the callers' only use of it).</summary>
    public interface DataBrowser { void ReadXml(string xml, int index); }

    /// <summary>Line collections share the cursor: SetCurrentLine picks the line the properties read and write; Add appends one.</summary>
    public interface DiLines
    {
        int Count { get; }
        void SetCurrentLine(int lineNum);
        /// <summary>
        /// Add returns the new line's index as an int in this stub, while the DI API's line
        /// collections (Document_Lines, SerialNumbers, ValidValuesMD and the like) declare Add as
        /// void.
        /// </summary>
        int Add();
    }

    public interface IDocument_Lines : DiLines
    {
        int DocEntry { get; set; }
        int LineNum { get; set; }
        string ItemCode { get; set; }
        string ItemDescription { get; set; }
        double Quantity { get; set; }
        double Price { get; set; }
        double UnitPrice { get; set; }
        double LineTotal { get; set; }
        double DiscountPercent { get; set; }
        string AccountCode { get; set; }
        string WarehouseCode { get; set; }
        string ProjectCode { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        string COGSCostingCode { get; set; }
        string COGSCostingCode2 { get; set; }
        string COGSCostingCode3 { get; set; }
        string COGSCostingCode4 { get; set; }
        string COGSCostingCode5 { get; set; }
        string LineVendor { get; set; }
        int UoMEntry { get; set; }
        void Delete();
        DiLineExpenses Expenses { get; }
        string TaxCode { get; set; }
        string CFOPCode { get; set; }
        string CSTCode { get; set; }
        string Usage { get; set; }
        string FreeText { get; set; }
        string MeasureUnit { get; set; }
        string UoMCode { get; set; }
        int SalesPersonCode { get; set; }
        int BaseEntry { get; set; }
        int BaseLine { get; set; }
        int BaseType { get; set; }
        DateTime RequiredDate { get; set; }
        DateTime ShipDate { get; set; }
        BoStatus LineStatus { get; set; }
        BoYesNoEnum WTLiable { get; set; }
        BoItemTreeTypes TreeType { get; set; }
        UserFields UserFields { get; }
        SerialNumbers SerialNumbers { get; }
        DiBatchNumbers BatchNumbers { get; }
        DiWithholdingTaxLines WithholdingTaxLines { get; }
    }

    public interface Document_Lines : IDocument_Lines { }

    public interface SerialNumbers : DiLines
    {
        string InternalSerialNumber { get; set; }
        int SystemSerialNumber { get; set; }
    }

    public interface DiBatchNumbers : DiLines
    {
        string BatchNumber { get; set; }
        double Quantity { get; set; }
    }

    public interface DiWithholdingTaxLines : DiLines
    {
        string WTCode { get; set; }
        double WTAmount { get; set; }
        double TaxableAmount { get; set; }
    }

    public interface Document_ApprovalRequests : DiLines
    {
        int ApprovalTemplatesID { get; set; }
        string Remarks { get; set; }
    }

    public interface DiTaxExtension
    {
        string Incoterms { get; set; }
        int MainUsage { get; set; }
    }

    public interface DiDownPaymentsToDraw : DiLines
    {
        int DocEntry { get; set; }
        double AmountToDraw { get; set; }
        double AmountToDrawFC { get; set; }
    }

    public interface DiDocumentExpenses : DiLines
    {
        int ExpenseCode { get; set; }
        double LineTotal { get; set; }
        string Project { get; set; }
        string Remarks { get; set; }
        string VatGroup { get; set; }
    }

    public interface DiLineExpenses : DiLines
    {
        int ExpenseCode { get; set; }
        double LineTotal { get; set; }
    }

    public interface DiInstallments : DiLines
    {
        DateTime DueDate { get; set; }
        double Total { get; set; }
    }

    /// <summary>A marketing document (order, invoice, quotation, draft...): a header row and its lines.</summary>
    public interface IDocuments
    {
        int Add();
        int Update();
        int Cancel();
        int Close();
        int Remove();
        bool GetByKey(int docEntry);
        int SaveDraftToDocument();
        int CopyToWithResult(Documents target);
        int GetApprovalTemplates();
        Documents CreateCancellationDocument();
        int DocEntry { get; set; }
        int DocNum { get; set; }
        BoObjectTypes DocObjectCode { get; set; }
        BoDocumentTypes DocType { get; set; }
        BoStatus DocumentStatus { get; set; }
        BoYesNoEnum Cancelled { get; set; }
        BoYesNoEnum Confirmed { get; set; }
        BoYesNoEnum Pick { get; set; }
        BoYesNoEnum ReserveInvoice { get; set; }
        DownPaymentTypeEnum DownPaymentType { get; set; }
        string CardCode { get; set; }
        string CardName { get; set; }
        string NumAtCard { get; set; }
        string Comments { get; set; }
        string OpeningRemarks { get; set; }
        string ClosingRemarks { get; set; }
        string DocCurrency { get; set; }
        double DocRate { get; set; }
        double DocTotal { get; set; }
        double DiscountPercent { get; set; }
        double TotalDiscount { get; set; }
        DateTime DocDate { get; set; }
        DateTime DocDueDate { get; set; }
        DateTime TaxDate { get; set; }
        DateTime RequriedDate { get; set; }
        string Project { get; set; }
        string PaymentMethod { get; set; }
        int PaymentGroupCode { get; set; }
        int GroupNumber { get; set; }
        int SalesPersonCode { get; set; }
        int DocumentsOwner { get; set; }
        int ContactPersonCode { get; set; }
        int BPChannelContact { get; set; }
        int BPL_IDAssignedToInvoice { get; set; }
        int AttachmentEntry { get; set; }
        string PayToCode { get; set; }
        string ShipToCode { get; set; }
        string Reference1 { get; set; }
        string Reference2 { get; set; }
        int ReqType { get; set; }
        string Requester { get; set; }
        string RequesterName { get; set; }
        int RequesterDepartment { get; set; }
        int SequenceCode { get; set; }
        string SequenceModel { get; set; }
        int SequenceSerial { get; set; }
        int Series { get; set; }
        string SeriesString { get; set; }
        Document_Lines Lines { get; }
        UserFields UserFields { get; }
        DataBrowser Browser { get; }
        DiTaxExtension TaxExtension { get; }
        Document_ApprovalRequests Document_ApprovalRequests { get; }
        DiDownPaymentsToDraw DownPaymentsToDraw { get; }
        DiDocumentExpenses Expenses { get; }
        DiInstallments Installments { get; }
    }

    public interface Documents : IDocuments { }

    /// <summary>Named by callers (an alias in 010's ContractLine.cs); no members are called on it.</summary>
    public interface Document { }

    public interface Currencies { }

    public interface Config { }

    public interface DiJournalLines : DiLines
    {
        string AccountCode { get; set; }
        string ShortName { get; set; }
        double Debit { get; set; }
        double Credit { get; set; }
        double FCDebit { get; set; }
        double FCCredit { get; set; }
        string FCCurrency { get; set; }
        string LineMemo { get; set; }
        string ProjectCode { get; set; }
        int BPLID { get; set; }
        string CostingCode { get; set; }
        string CostingCode2 { get; set; }
        string CostingCode3 { get; set; }
        string CostingCode4 { get; set; }
        string CostingCode5 { get; set; }
        BoTaxPostAccEnum TaxPostAccount { get; set; }
        UserFields UserFields { get; }
    }

    public interface JournalEntries
    {
        int Add();
        int Cancel();
        bool GetByKey(int transId);
        DateTime DueDate { get; set; }
        DateTime ReferenceDate { get; set; }
        DateTime TaxDate { get; set; }
        DiJournalLines Lines { get; }
        UserFields UserFields { get; }
    }

    public interface DiAttachmentLines : DiLines
    {
        string SourcePath { get; set; }
        string FileName { get; set; }
        string FileExtension { get; set; }
    }

    public interface Attachments2
    {
        int Add();
        int Update();
        bool GetByKey(int absEntry);
        DiAttachmentLines Lines { get; }
    }

    public interface BusinessPartners
    {
        int Add();
        int Update();
        bool GetByKey(string cardCode);
        UserFields UserFields { get; }
    }

    public interface Contacts
    {
        int Add();
        int Update();
        bool GetByKey(int contactCode);
        UserFields UserFields { get; }
    }

    public interface Items
    {
        int Add();
        int Update();
        bool GetByKey(string itemCode);
        UserFields UserFields { get; }
    }

    public interface ItemGroups
    {
        int Add();
        int Update();
        bool GetByKey(int groupCode);
        UserFields UserFields { get; }
    }

    public interface AlternateCatNum
    {
        int Add();
        int Update();
    }

    public interface ServiceCalls
    {
        int Add();
        int Update();
        bool GetByKey(int callId);
        UserFields UserFields { get; }
    }

    public interface UserPermissionTree
    {
        int Add();
        int Update();
        bool GetByKey(string permissionId);
        string PermissionID { get; set; }
        string ParentID { get; set; }
        string Name { get; set; }
        BoYesNoEnum IsItem { get; set; }
        BoUPTOptions Options { get; set; }
    }

    public interface UserQueries
    {
        int Add();
        int Update();
        bool GetByKey(int internalKey, int queryCategory);
        string Query { get; set; }
        int QueryCategory { get; set; }
        string QueryDescription { get; set; }
    }

    public interface QueryCategories
    {
        int Add();
        string Name { get; set; }
    }

    public interface FormattedSearches
    {
        int Add();
        int Update();
        bool GetByKey(int index);
        BoFormattedSearchActionEnum Action { get; set; }
        string FormID { get; set; }
        string ItemID { get; set; }
        string ColumnID { get; set; }
        int QueryID { get; set; }
    }
}
