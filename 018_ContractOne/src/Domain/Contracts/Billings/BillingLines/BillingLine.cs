/*
 * Maps one row of the IV_C1_BillingLine table through LinqToDB attributes, holding the item,
 * quantity, price, discount, gross-up and source references of a single billed line. Members
 * marked NotColumn live only in memory: typed views, project data and the apportionment a line was
 * built from. They are lost on a round trip to the database.
 */
using ContractOne.Domain.Billings.MeasurementApportionments;
using ContractOne.Domain.Enums;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Contracts.Billings.BillingLines;

[Table(Name ="IV_C1_BillingLine")]
public class BillingLine
{
    #region Properties

    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }

    [Column]
    public int BillingId { get; set; }

    [Column]
    public int DocEntry { get; set; }

    [Column]
    public int SalesOrderDocEntry { get; set; }

    [Column]
    public int MeasurementId { get; set; }

    [Column]
    public int MeasurementLineId { get; set; }

    [Column]
    public int ContractId { get; set; }

    [Column]
    public int ContractLineId { get; set; }

    [Column]
    public int InstallmentId { get; set; }

    [Column]
    public string ItemCode { get; set; }

    [Column]
    public string ItemName { get; set; }

    [Column]
    public DateTime DateAdd { get; set; }

    [Column]
    public decimal Quantity { get; set; }

    [Column]
    public decimal PriceUnit { get; set; }

    [Column]
    public decimal DocTotal { get; set; }

    [Column]
    public int ObjType { get; set; }

    [Column]
    public DateTime DueDate { get; set; }

    [Column]
    public int UsageId { get; set; }

    [Column]
    public decimal DiscPrcnt { get; set; }

    [Column]
    public decimal DiscTotal { get; set; }

    [Column]
    public decimal GrossUpPercent { get; set; }

    [Column]
    public decimal GrossUpValue { get; set; }

    [Column]
    public bool UseGrossUp { get; set; }
    [Column]
    public string WhsCode { get; set; }

    [Column]
    public int BillingType { get; set; }

    /// <summary>
    /// Typed view over the stored BillingType integer, and setting it writes the int back. An
    /// integer with no matching enum member casts without error.
    /// </summary>
    [NotColumn]
    public BillingTypeEnum BillingTypeEnum { get => (BillingTypeEnum)BillingType; set => BillingType = (int)value; }

    [NotColumn]
    public string PrjCode { get; set; }

    [NotColumn]
    public int InstallmentSequence { get; set; }

    [NotColumn]
    public MeasurementApportionment MeasurementApportionment { get; set; }

    #endregion

    /// <summary>
    /// True only when the stored type equals BillingTypeEnum.Measurement. Any other value,
    /// including an unmapped integer, yields false.
    /// </summary>
    public bool IsBillingMeasurement()
    {
        return BillingTypeEnum.Measurement == BillingTypeEnum;
    }
}
