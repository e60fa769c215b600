/*
 * Maps one extra cost or discount line of a measurement to IV_C1_MeasurementExtraCost. It copies
 * undertaking, product and item codes and names, dates, quantity and pricing, usage, project and
 * the Ocr code columns onto the row. Type is stored as an int and read through the unmapped
 * ProductExtraCostTypeEnum wrapper. The three Is methods compare that wrapper with None, Cost and
 * Discount.
 */
using ContractOne.Domain.Contracts;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementExtraCosts;

[Table(Name = "IV_C1_MeasurementExtraCost")]
public class MeasurementExtraCost
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column] public int MeasurementId { get; set; }
    [Column] public int ProductExtraCostId { get; set; }
    [Column] public int UndertakingId { get; set; }
    [Column] public string UndertakingCode { get; set; }
    [Column] public string UndertakingName { get; set; }
    [Column] public int ProductId { get; set; }
    [Column] public string ProductCode { get; set; }
    [Column] public string ProductName { get; set; }
    [Column] public string ItemCode { get; set; }
    [Column] public string ItemName { get; set; }
    [Column] public string MeasureUnitId { get; set; }
    [Column] public DateTime DueDate { get; set; }
    [Column] public DateTime? ReferenceDateInitial { get; set; }
    [Column] public DateTime? ReferenceDateFinal { get; set; }
    [Column] public DateTime DateBilling { get; set; }
    [Column] public decimal Quantity { get; set; }
    [Column] public decimal PriceUnit { get; set; }
    /// <summary>
    /// Quantity, PriceUnit and LineTotal are separate settable columns, and this class does not
    /// compute any of them from the others.
    /// </summary>
    [Column] public decimal LineTotal { get; set; }
    [Column] public int UsageId { get; set; }
    [Column] public string PrjCode { get; set; }
    [Column] public string OcrCode { get; set; }
    [Column] public string OcrCode2 { get; set; }
    [Column] public string OcrCode3 { get; set; }
    [Column] public string OcrCode4 { get; set; }
    [Column] public string OcrCode5 { get; set; }
    [Column] public int Type { get; set; }

    /// <summary>
    /// A Type value outside the enum still casts without error, so all three Is methods return
    /// false for it.
    /// </summary>
    [NotColumn]
    public ProductExtraCostTypeEnum TypeEnum
    {
        get => (ProductExtraCostTypeEnum)Type;
        set => Type = (int)value;
    }

    public bool IsTypeNone() => TypeEnum == ProductExtraCostTypeEnum.None;
    public bool IsTypeCost() => ProductExtraCostTypeEnum.Cost == TypeEnum;
    public bool IsTypeDiscount() => ProductExtraCostTypeEnum.Discount == TypeEnum;
}
