/*
 * Carries a contract line as shown when an additive is edited. It holds the original quantity,
 * price and balances next to the additive's percent, quantity, price, total and resulting new
 * balances. It also holds item, warehouse, financial index, salesperson, project, readjustment and
 * Ocr code and name data.
 */
using ContractOne.Domain.Enums;
using ContractOne.Domain.Extensions;

namespace ContractOne.Domain.Contracts.ContractAdditives;

public class ViewModelAdditive
{
    public string ItemCode { get; set; }
    public string ItemName { get; set; }
    public decimal Quantity { get; set; }
    public decimal PriceUnit { get; set; }
    public string MeasureUnitId { get; set; }
    public int MeasurementById { get; set; }
    /// <summary>
    /// The getter casts MeasurementById to the enum, while the setter converts through the
    /// To&lt;int&gt; extension, so both directions go through the integer field.
    /// </summary>
    public MeasurementByEnum MeasurementByEnum { get => (MeasurementByEnum)MeasurementById; set => MeasurementById = value.To<int>(); }
    public decimal LineTotal { get; set; }
    public decimal QuantityBalance { get; set; }
    public decimal LineTotalBalance { get; set; }
    public int UsageId { get; set; }
    public decimal TaxRate { get; set; }
    public int BillingType { get; set; }
    public int RecurrenceType { get; set; }
    /// <summary>
    /// DueDate, BirthdayDate and ReferenceDate are nullable and may be unset.
    /// </summary>
    public DateTime? DueDate { get; set; }
    public int InstallmentsTotal { get; set; }
    public DateTime? BirthdayDate { get; set; }
    public string WhsCode { get; set; }
    public string WhsName { get; set; }
    public int FinancialIndexId { get; set; }
    public string FinancialName { get; set; }
    public int SlpCode { get; set; }
    public string SlpName { get; set; }
    public string PrjCode { get; set; }
    public string PrjName { get; set; }
    public int ReadjustmentValueType { get; set; }
    public string ReadjustmentValueTypeDescription { get; set; }
    /// <summary>
    /// Several settings, such as UseListItems, ChargeNegativeBalance and Guaranteed, are stored as
    /// integers rather than booleans.
    /// </summary>
    public int UseListItems { get; set; }
    public int CalculationTypeId { get; set; }
    public int SaleReportValueSource { get; set; }
    public int ProductPriceSource { get; set; }
    public int GuaranteedMinimumType { get; set; }
    public string Notes { get; set; }
    public int ChargeNegativeBalance { get; set; }
    public int Guaranteed { get; set; }
    public DateTime? ReferenceDate { get; set; }
    public decimal GrossUpPercent { get; set; }
    /// <summary>
    /// The Additive fields hold the change requested by the additive. They are kept apart from the
    /// current Quantity, PriceUnit, LineTotal and balance fields.
    /// </summary>
    public decimal AdditivePercent { get; set; }
    public decimal AdditiveQuantity { get; set; }
    public decimal AdditivePriceUnit { get; set; }
    public decimal AdditiveLineTotal { get; set; }
    public decimal AdditiveNewQuantityBalance { get; set; }
    public decimal AdditiveNewTotalBalance { get; set; }
    public decimal DocTotal { get; set; }
    public string OcrCode { get; set; }
    public string OcrCode2 { get; set; }
    public string OcrCode3 { get; set; }
    public string OcrCode4 { get; set; }
    public string OcrCode5 { get; set; }
    public string OcrName { get; set; }
    public string OcrName2 { get; set; }
    public string OcrName3 { get; set; }
    public string OcrName4 { get; set; }
    public string OcrName5 { get; set; }
}
