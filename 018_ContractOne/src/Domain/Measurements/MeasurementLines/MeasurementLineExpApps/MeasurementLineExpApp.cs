/*
 * Maps three linked tables: an apportionment entry per measurement line and period, its items with
 * a transfer total, and per-item lines with a transfer percent and a transfer value.
 */
using ContractOne.Common.Localizations;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineExpApps;

[Table(Name = "IV_C1_MeasurementLineExpApp")]
public class MeasurementLineExpApp
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int ExpApportionmentId { get; set; }
    [LinqToDB.Mapping.Column] public DateTime PeriodInitial { get; set; }
    [LinqToDB.Mapping.Column] public DateTime PeriodFinal { get; set; }
}

[Table(Name = "IV_C1_MeasurementLineExpAppItem")]
public class MeasurementLineExpAppItem
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    /// <summary>
    /// MsrLineExpAppId links each item to the Id of a MeasurementLineExpApp row.
    /// </summary>
    [LinqToDB.Mapping.Column] public int MsrLineExpAppId { get; set; }
    [LinqToDB.Mapping.Column] public string ItemCode { get; set; }
    [LinqToDB.Mapping.Column] public string ItemName { get; set; }
    [LinqToDB.Mapping.Column] public decimal TransferTotal { get; set; }
}

[Table(Name = "IV_C1_MeasurementLineExpAppItemLine")]
public class MeasurementLineExpAppItemLine
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    /// <summary>
    /// MsrLineExpAppItemId links to a MeasurementLineExpAppItem Id, which forms a three-level chain
    /// from item line to item to apportionment and finally to the measurement line.
    /// </summary>
    [LinqToDB.Mapping.Column] public int MsrLineExpAppItemId { get; set; }
    [LinqToDB.Mapping.Column] public int ExpAppItemLineId { get; set; }
    [LinqToDB.Mapping.Column] public decimal TransferPercent { get; set; }
    [LinqToDB.Mapping.Column] public decimal TransferValue { get; set; }
}
