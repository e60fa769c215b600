/*
 * Maps one imported document header to the IV_C1_DocumentImport table through LinqToDB attributes,
 * with its lines and reasons held in two in-memory lists. Most columns are plain values copied
 * from the incoming document. Several int columns (source, import status, integration status,
 * contract type, origin, report type, reference type) also have enum-typed twins marked NotColumn,
 * which read and write the same int. The Is* methods build on those twins, so a status or source
 * check always reflects whatever int was last loaded or assigned.
 */
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Domain.Extensions;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Importations.DocumentImports;

[Table(Name = "IV_C1_DocumentImport")]
public class DocumentImport
{
    /// <summary>
    /// Starts both collections empty so callers can add lines and reasons without a null check. The
    /// setters can still replace them, including with null.
    /// </summary>
    public DocumentImport()
    {
        Lines   = new List<DocumentImportLine>();
        Reasons = new List<DocumentImportReason>();
    }

    /// <summary>
    /// Neither list carries a Column attribute. Each child row points back to this header through
    /// its own DocumentImportId field.
    /// </summary>
    public List<DocumentImportLine>   Lines   { get; set; }
    public List<DocumentImportReason> Reasons { get; set; }

    /// <summary>
    ///     prop referente ao id do banco de dados
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>
    /// Raw storage for IntegrationSourceEnum, so IsSource*, IsDocumentSale and IsDocumentPurchase
    /// all read this value.
    /// </summary>
    [Column]
    public int IntegrationSource { get; set; }

    [Column]
    public int DocEntry { get; set; }

    /// <summary>
    /// Backing int for StatusImportEnum and the four import-status checks further down.
    /// </summary>
    [Column]
    public int StatusImportId { get; set; }

    [Column]
    public string DocType { get; set; }

    [Column]
    public string CANCELED { get; set; }

    [Column]
    public int ContactCode { get; set; }

    /// <summary>
    /// Like every DateTime column here it is non-nullable, so an unset date is DateTime.MinValue
    /// rather than null.
    /// </summary>
    [Column]
    public DateTime DocDate { get; set; }

    [Column]
    public DateTime DocRefDate { get; set; }

    [Column]
    public int DocTime { get; set; }

    [Column]
    public DateTime TaxDate { get; set; }

    [Column]
    public DateTime DocDueDate { get; set; }

    [Column]
    public string Reserve { get; set; }

    [Column]
    public string CardCode { get; set; }

    [Column]
    public string CardName { get; set; }

    [Column]
    public decimal BPDiscount { get; set; }

    [Column]
    public string ShipToCode { get; set; }

    [Column]
    public string PayToCode { get; set; }

    [Column]
    public string PayMethod { get; set; }

    [Column]
    public int Installmnt { get; set; }

    [Column]
    public int OwnerCode { get; set; }

    [Column]
    public int SlpCode { get; set; }

    [Column]
    public decimal DocTotal { get; set; }

    [Column]
    public decimal Profitability { get; set; }

    [Column]
    public decimal BeforeDiscount { get; set; }

    [Column]
    public decimal DiscPrcnt { get; set; }

    [Column]
    public decimal DiscSum { get; set; }

    [Column]
    public decimal TotalExpns { get; set; }

    [Column]
    public decimal Rounding { get; set; }

    [Column]
    public decimal Tax { get; set; }

    [Column]
    public string Carrier { get; set; }

    [Column]
    public int Incoterms { get; set; }

    [Column]
    public string Comments { get; set; }

    [Column]
    public short GroupNum { get; set; }

    [Column]
    public int CompanyID { get; set; }

    [Column]
    public int Agreement { get; set; }

    [Column]
    public int ContractCode { get; set; }

    [Column]
    public int Source { get; set; }

    [Column]
    public int SplIDSeparation { get; set; }

    [Column]
    public DateTime PrintedIn { get; set; }

    [Column]
    public int ObjType { get; set; }

    [Column]
    public int DocNum { get; set; }

    [Column]
    public string NfRef { get; set; }

    [Column]
    public bool Programed { get; set; }

    [Column]
    public string Header { get; set; }

    [Column]
    public string Footer { get; set; }

    [Column]
    public decimal DiscountTaxValue { get; set; }

    [Column]
    public decimal DiscountPrcCondPayment { get; set; }

    [Column]
    public int DocRef { get; set; }

    [Column]
    public string FileName { get; set; }

    [Column]
    public DateTime DateTimeStartImportation { get; set; }

    [Column]
    public DateTime DateTimeEndImportation { get; set; }

    /// <summary>
    /// Holds the int behind StatusIntegrationEnum. StatusIntegrationId below is a separate column
    /// that no wrapper reads or writes.
    /// </summary>
    [Column]
    public int StatusIntegration { get; set; }

    [Column]
    public string VersionLayout { get; set; }

    [Column]
    public string CpfCnpjClient { get; set; }

    [Column]
    public string EmailClient { get; set; }

    [Column]
    public string CpfCnpjDistributor { get; set; }

    [Column]
    public string CodeReanson { get; set; }

    [Column]
    public bool Isfinalizado { get; set; }

    [Column]
    public string SiglaIndustry { get; set; }

    [Column]
    public int TermNegotiated { get; set; }

    [Column]
    public int TypeSale { get; set; }

    [Column]
    public decimal Margin { get; set; }

    [Column]
    public string TypeOrder { get; set; }

    [Column]
    public string RecalculationDiscount { get; set; }

    [Column]
    public string IndicatedCpfOrCnpj { get; set; }

    [Column]
    public string PointCommercial { get; set; }

    [Column]
    public int StatusIntegrationId { get; set; }

    [Column]
    public int ArchiveId { get; set; }

    [Column]
    public string Project { get; set; }

    [Column]
    public int Classification { get; set; }

    [Column]
    public string ContractOriginId { get; set; }

    [Column]
    public string ProBonoRelationShip { get; set; }

    [Column]
    public string ExpensesRefund { get; set; }

    [Column]
    public string ObjectOfTheContract { get; set; }

    [Column]
    public string Fine { get; set; }

    [Column]
    public string AllowAdvance { get; set; }

    [Column]
    public string Royalties { get; set; }

    [Column]
    public string RoyaltiesDesc { get; set; }

    /// <summary>
    /// Backing int for DocRefTypeEnum and the IsDocRef* checks.
    /// </summary>
    [Column]
    public int DocRefTypeId { get; set; }

    [Column]
    public string DocCur { get; set; }

    /// <summary>
    /// Backing int for ContractTypeEnum and the IsContractType* checks.
    /// </summary>
    [Column]
    public int ContractTypeId { get; set; }

    /// <summary>
    /// The property name differs from the database column: LinqToDB reads and writes it as
    /// OriginEntity.
    /// </summary>
    [Column("OriginEntity")]
    public int DocumentImportSource { get; set; }

    /// <summary>
    ///     id do servico utilizado no conteudo do servico compartilhado (Antigo UDF ID)
    /// </summary>
    [Column]
    public string ServiceId { get; set; }

    /// <summary>
    ///     Data de recebimento da importação
    /// </summary>
    [Column]
    public DateTime ReceiptDate { get; set; }

    /// <summary>
    ///     Data de criacao do registro
    /// </summary>
    [Column]
    public DateTime CreateDate { get; set; }

    /// <summary>
    ///     Tipo de modo de calculo deste registro
    /// </summary>
    [Column]
    public int ProductSaleReportType { get; set; }

    /// <summary>
    /// Every wrapper is a plain cast in both directions with no range check. An int that matches no
    /// member still round-trips unchanged; it simply equals no named value, so every Is* check
    /// against that property returns false.
    /// </summary>
    [NotColumn]
    public IntegrationSourceEnum IntegrationSourceEnum
    {
        get => (IntegrationSourceEnum) IntegrationSource;
        set => IntegrationSource = (int) value;
    }

    [NotColumn]
    public ImportStatusEnum StatusImportEnum
    {
        get => (ImportStatusEnum) StatusImportId;
        set => StatusImportId = (int) value;
    }

    [NotColumn]
    public StatusIntegrationEnum StatusIntegrationEnum
    {
        get => (StatusIntegrationEnum) StatusIntegration;
        set => StatusIntegration = (int) value;
    }

    [NotColumn]
    public Contracts.ContractTypeEnum ContractTypeEnum
    {
        get => (Contracts.ContractTypeEnum) ContractTypeId;
        set => ContractTypeId = (int) value;
    }

    /// <summary>
    /// The setter converts through the To&lt;int&gt;() extension rather than a direct cast, unlike
    /// the other wrappers.
    /// </summary>
    [NotColumn]
    public DocumentImportSourceEnum DocumentImportSourceEnum
    {
        get => (DocumentImportSourceEnum) DocumentImportSource;
        set => DocumentImportSource = value.To<int>();
    }

    [NotColumn]
    public ContractOne.Common.Enums.ProductSaleReportTypeEnum ProductSaleReportTypeEnum
    {
        get => (ContractOne.Common.Enums.ProductSaleReportTypeEnum) ProductSaleReportType;
        set => ProductSaleReportType = (int) value;
    }

    [NotColumn]
    public DocRefTypeEnum DocRefTypeEnum
    {
        get => (DocRefTypeEnum) DocRefTypeId;
        set => DocRefTypeId = (int) value;
    }

    /// <summary>
    /// These four compare the import status against one member each, so at most one of them is true
    /// for a given record.
    /// </summary>
    public bool IsImportStatusNone()
    {
        return StatusImportEnum == ImportStatusEnum.None;
    }

    public bool IsImported()
    {
        return StatusImportEnum == ImportStatusEnum.Imported;
    }

    public bool IsWaintingImportation()
    {
        return StatusImportEnum == ImportStatusEnum.WaitingImportation;
    }

    /// <summary>
    /// Returns true only when the status is Error; None or WaitingImportation also count as not
    /// imported, yet both give false here.
    /// </summary>
    public bool IsNotImported()
    {
        return StatusImportEnum == ImportStatusEnum.Error;
    }

    /// <summary>
    /// Each source check matches exactly one IntegrationSourceEnum member.
    /// </summary>
    public bool IsSourceWebHook()
    {
        return IntegrationSourceEnum == IntegrationSourceEnum.WebHook;
    }

    public bool IsSourceNone()
    {
        return IntegrationSourceEnum == IntegrationSourceEnum.None;
    }

    public bool IsSourceSalesQuotation()
    {
        return IntegrationSourceEnum == IntegrationSourceEnum.SalesQuotation;
    }

    public bool IsSourceSalesOrder()
    {
        return IntegrationSourceEnum == IntegrationSourceEnum.SalesOrder;
    }

    public bool IsSourcePurchaseOrder()
    {
        return IntegrationSourceEnum == IntegrationSourceEnum.PurchaseOrder;
    }

    public bool IsSourcePurchaseQuotation()
    {
        return IntegrationSourceEnum == IntegrationSourceEnum.PurchaseQuotation;
    }

    /// <summary>
    /// True for SalesQuotation or SalesOrder. A WebHook or None source makes both this and
    /// IsDocumentPurchase return false.
    /// </summary>
    public bool IsDocumentSale()
    {
        return IsSourceSalesQuotation() || IsSourceSalesOrder();
    }

    public bool IsDocumentPurchase()
    {
        return IsSourcePurchaseQuotation() || IsSourcePurchaseOrder();
    }

    /// <summary>
    /// Checks against DocRefTypeEnum; a value outside None, Contract and Additive fails all three.
    /// </summary>
    public bool IsDocRefNone()
    {
        return DocRefTypeEnum == DocRefTypeEnum.None;
    }

    public bool IsDocRefContract()
    {
        return DocRefTypeEnum == DocRefTypeEnum.Contract;
    }

    public bool IsDocRefAdditive()
    {
        return DocRefTypeEnum == DocRefTypeEnum.Additive;
    }

    /// <summary>
    /// Provider and Customer are checked separately, so an unmapped ContractTypeId fails both.
    /// </summary>
    public bool IsContractTypeProvider()
    {
        return ContractTypeEnum == Contracts.ContractTypeEnum.Provider;
    }

    public bool IsContractTypeCustomer()
    {
        return ContractTypeEnum == Contracts.ContractTypeEnum.Customer;
    }
}
