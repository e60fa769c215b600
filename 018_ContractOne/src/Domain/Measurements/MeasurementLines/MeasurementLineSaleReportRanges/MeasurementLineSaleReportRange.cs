/*
 * Maps one sale report range applied to a measurement line: a value band from InitialValue to
 * EndValue for a revenue type, valid within an effective date window. The base value, percent and
 * total are stored as given and are not computed here.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSaleReportRanges;

[Table(Name = "IV_C1_MeasurementLineSaleReportRange")]
public class MeasurementLineSaleReportRange
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public decimal InitialValue { get; set; }
    [LinqToDB.Mapping.Column] public decimal EndValue { get; set; }
    [LinqToDB.Mapping.Column] public int RevenueTypeId { get; set; }
    [LinqToDB.Mapping.Column] public DateTime EffectiveDateInitial { get; set; }
    [LinqToDB.Mapping.Column] public DateTime EffectiveDateFinal { get; set; }
    [LinqToDB.Mapping.Column] public decimal BaseValue { get; set; }
    [LinqToDB.Mapping.Column] public decimal Percent { get; set; }
    [LinqToDB.Mapping.Column] public decimal Total { get; set; }
}
