/*
 * Maps one item line of an imported document to the IV_C1_DocumentImportLine table through
 * LinqToDB. DocumentImportID ties each line to its parent header's Id, the header that lists it in
 * Lines. Most columns copy pricing, tax, stock and accounting values from the incoming line. The
 * billing and measurement settings are kept as int columns. NotColumn enum properties are layered
 * on those ints, so code can read and set them as enums while the table keeps plain numbers. Date
 * columns such as DueDateBase, BirthdayDate, EffectiveDate and ReferenceDate are non-nullable, so
 * an unset date is DateTime.MinValue.
 */
using ContractOne.Domain.Contracts.Billings;
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Importations.DocumentImports;

[Table(Name = "IV_C1_DocumentImportLine")]
public class DocumentImportLine
{
    /// <summary>
    /// Identity key generated by the database when the row is inserted.
    /// </summary>
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key to the owning header's Id. A line saved before its header has an Id would point
    /// at zero.
    /// </summary>
    [Column]
    public int DocumentImportID { get; set; }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public string AcctCode { get; set; }

    [Column]
    public string ItemCode { get; set; }

    [Column]
    public string Description { get; set; }

    [Column]
    public string TaxCode { get; set; }

    [Column]
    public string WhsCode { get; set; }

    [Column]
    public int Usage { get; set; }

    [Column]
    public decimal Stock { get; set; }

    /// <summary>
    /// Quantity, prices, discounts and totals are decimal columns. Nothing in this class computes
    /// LineTotal from them; each is stored exactly as assigned.
    /// </summary>
    [Column]
    public decimal Quantity { get; set; }

    [Column]
    public decimal PriceBase { get; set; }

    [Column]
    public decimal PriceMin { get; set; }

    [Column]
    public decimal PriceMax { get; set; }

    [Column]
    public decimal Profitability { get; set; }

    [Column]
    public decimal IncrPrcnt { get; set; }

    [Column]
    public decimal IncrValue { get; set; }

    [Column]
    public decimal DiscPrcnt { get; set; }

    [Column]
    public decimal DiscValue { get; set; }

    [Column]
    public decimal PriceUnitBeforeDisc { get; set; }

    [Column]
    public decimal PriceUnit { get; set; }

    [Column]
    public decimal LineTotal { get; set; }

    [Column]
    public int BaseEntry { get; set; }

    [Column]
    public decimal BaseType { get; set; }

    [Column]
    public int BaseDocumentSaleLine { get; set; }

    [Column]
    public string TaxOnly { get; set; }

    [Column]
    public string LineStatus { get; set; }

    [Column]
    public decimal SalPackUn { get; set; }

    [Column]
    public decimal DiscountTaxValue { get; set; }

    [Column]
    public string UnitMsr { get; set; }

    [Column]
    public string FreeTxt { get; set; }

    [Column]
    public decimal PurPackUn { get; set; }

    [Column]
    public decimal MarkId { get; set; }

    [Column]
    public string MarkName { get; set; }

    [Column]
    public int SlpCode { get; set; }

    [Column]
    public int TermItem { get; set; }

    [Column]
    public string ItemMonitored { get; set; }

    [Column]
    public string CodeReanson { get; set; }

    [Column]
    public string ItemEAN { get; set; }

    [Column]
    public string OcrCode { get; set; }

    [Column]
    public string OcrCode2 { get; set; }

    [Column]
    public string OcrCode3 { get; set; }

    [Column]
    public string OcrCode4 { get; set; }

    [Column]
    public string OcrCode5 { get; set; }

    [Column]
    public int TreeType { get; set; }

    [Column]
    public string MeasureUnit { get; set; }

    [Column]
    public string UomCode { get; set; }

    [Column]
    public decimal QtdHired { get; set; }

    [Column]
    public int LineNum { get; set; }

    [Column]
    public string ProjectCode { get; set; }

    [Column]
    public string Segment { get; set; }

    [Column]
    public int FinancialIndexId { get; set; }

    [Column]
    public int MeasurementById { get; set; }

    /// <summary>
    /// BillingType, RecurrenceType, ReadjustmentValueType, BillingMonth, CalculationTypeId,
    /// SaleRepRangeType and SaleReportValueSource each back an enum property below.
    /// </summary>
    [Column]
    public int BillingType { get; set; }

    [Column]
    public int RecurrenceType { get; set; }

    [Column]
    public int InstallmentsTotal { get; set; }

    [Column]
    public DateTime DueDateBase { get; set; }

    [Column]
    public DateTime BirthdayDate { get; set; }

    [Column]
    public decimal InicialBalance { get; set; }

    [Column]
    public int ReadjustmentValueType { get; set; }

    [Column]
    public int BillingDay { get; set; }

    [Column]
    public int BillingMonth { get; set; }

    [Column]
    public DateTime EffectiveDate { get; set; }

    [Column]
    public int CalculationTypeId { get; set; }

    [Column]
    public DateTime ReferenceDate { get; set; }

    [Column]
    public int SaleRepRangeType { get; set; }

    [Column]
    public int SaleReportValueSource { get; set; }

    [Column]
    public decimal SaleReportValueBase { get; set; }

    /// <summary>
    /// Each enum property casts its int column both ways without checking the range. An unknown
    /// stored number reads back as an unnamed enum value instead of throwing.
    /// </summary>
    [NotColumn]
    public MeasurementByEnum MeasurementByEnum
    {
        get => (MeasurementByEnum) MeasurementById;
        set => MeasurementById = (int) value;
    }

    [NotColumn]
    public BillingTypeEnum BillingTypeEnum
    {
        get => (BillingTypeEnum) BillingType;
        set => BillingType = (int) value;
    }

    [NotColumn]
    public RecurrenceTypeEnum RecurrenceTypeEnum
    {
        get => (RecurrenceTypeEnum) RecurrenceType;
        set => RecurrenceType = (int) value;
    }

    [NotColumn]
    public ReadjustmentValueTypeEnum ReadjustmentValueTypeEnum
    {
        get => (ReadjustmentValueTypeEnum) ReadjustmentValueType;
        set => ReadjustmentValueType = (int) value;
    }

    /// <summary>
    /// Maps the stored BillingMonth int onto BillingMonthEnum. Writing the enum stores its
    /// underlying number in the same column.
    /// </summary>
    [NotColumn]
    public BillingMonthEnum BillingMonthEnum
    {
        get => (BillingMonthEnum) BillingMonth;
        set => BillingMonth = (int) value;
    }

    [NotColumn]
    public CalculationTypeEnum CalculationTypeEnum
    {
        get => (CalculationTypeEnum) CalculationTypeId;
        set => CalculationTypeId = (int) value;
    }

    [NotColumn]
    public SaleRepRangeTypeEnum SaleRepRangeTypeEnum
    {
        get => (SaleRepRangeTypeEnum) SaleRepRangeType;
        set => SaleRepRangeType = (int) value;
    }

    /// <summary>
    /// Last wrapper, for SaleReportValueSource. Like the rest it is excluded from the table
    /// mapping.
    /// </summary>
    [NotColumn]
    public SaleReportValueSourceEnum SaleReportValueSourceEnum
    {
        get => (SaleReportValueSourceEnum) SaleReportValueSource;
        set => SaleReportValueSource = (int) value;
    }
}
