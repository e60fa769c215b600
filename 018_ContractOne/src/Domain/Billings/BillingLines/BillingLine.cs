/*
 * Maps one row of IV_C1_BillingLine, a billed line that points back to its measurement, contract
 * line, installment, sales order and apportionment. It also holds item, quantity, price, discount
 * and gross-up values. BillingType is the stored integer, and BillingTypeEnum is a typed view over
 * that same field, so setting either changes both. PrjCode, InstallmentSequence and the
 * MeasurementApportionment object are unmapped and live only in memory while the line is handled.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Contracts.ContractLines;

namespace ContractOne.Domain.Billings.BillingLines;

[LinqToDB.Mapping.Table(Name = "IV_C1_BillingLine")]
public class BillingLine
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [LinqToDB.Mapping.Column] public int BillingId { get; set; }

    [LinqToDB.Mapping.Column] public int DocEntry { get; set; }

    [LinqToDB.Mapping.Column] public int SalesOrderDocEntry { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementId { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }

    [LinqToDB.Mapping.Column] public int ContractId { get; set; }

    [LinqToDB.Mapping.Column] public int ContractLineId { get; set; }

    [LinqToDB.Mapping.Column] public int InstallmentId { get; set; }

    [LinqToDB.Mapping.Column] public string? ItemCode { get; set; }

    [LinqToDB.Mapping.Column] public string? ItemName { get; set; }

    [LinqToDB.Mapping.Column] public DateTime DateAdd { get; set; }

    [LinqToDB.Mapping.Column] public decimal Quantity { get; set; }

    [LinqToDB.Mapping.Column] public decimal PriceUnit { get; set; }

    [LinqToDB.Mapping.Column] public decimal DocTotal { get; set; }

    [LinqToDB.Mapping.Column] public int ObjType { get; set; }

    [LinqToDB.Mapping.Column] public DateTime DueDate { get; set; }

    [LinqToDB.Mapping.Column] public int UsageId { get; set; }

    [LinqToDB.Mapping.Column] public decimal DiscPrcnt { get; set; }

    [LinqToDB.Mapping.Column] public decimal DiscTotal { get; set; }

    [LinqToDB.Mapping.Column] public decimal GrossUpPercent { get; set; }

    [LinqToDB.Mapping.Column] public decimal GrossUpValue { get; set; }

    [LinqToDB.Mapping.Column] public bool UseGrossUp { get; set; }

    [LinqToDB.Mapping.Column] public string? WhsCode { get; set; }

    [LinqToDB.Mapping.Column] public int BillingType { get; set; }

    [LinqToDB.Mapping.Column] public decimal NewValueAfterRate { get; set; }

    [LinqToDB.Mapping.Column] public int MeasurementApportionmentId { get; set; }

    /// <summary>
    /// Not a column: it reads and writes BillingType, casting between int and enum with no range
    /// check. An integer with no matching enum member still round-trips unchanged.
    /// </summary>
    [LinqToDB.Mapping.NotColumn] public BillingTypeEnum BillingTypeEnum
    {
        get => (BillingTypeEnum)BillingType;
        set => BillingType = (int)value;
    }

    /// <summary>
    /// Marked NotColumn, so LinqToDB neither saves nor loads this value with the row.
    /// </summary>
    [LinqToDB.Mapping.NotColumn] public string? PrjCode { get; set; }

    [LinqToDB.Mapping.NotColumn] public int InstallmentSequence { get; set; }

    [LinqToDB.Mapping.NotColumn] public MeasurementApportionment? MeasurementApportionment { get; set; }

    /// <summary>
    /// True only when the stored type equals BillingTypeEnum.Measurement.
    /// </summary>
    public bool IsBillingMeasurement() => BillingTypeEnum.Measurement == BillingTypeEnum;
}
