/*
 * Maps the link between a measurement line and a sale report and stores that report's document
 * total and number of transactions; it holds no logic.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineSaleReports;

[Table(Name = "IV_C1_MeasurementLineSaleReport")]
public class MeasurementLineSaleReport
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int SaleReportId { get; set; }
    [LinqToDB.Mapping.Column] public decimal DocTotal { get; set; }
    [LinqToDB.Mapping.Column] public int TransactionsNumber { get; set; }
}
