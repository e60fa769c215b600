/*
 * Maps one expense row of a measurement line, linking it to an expense period line with the period
 * dates and the quantity measured; it holds no logic.
 */
using ContractOne.Common.Localizations;
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineExpenses;

[Table(Name = "IV_C1_MeasurementLineExpense")]
public class MeasurementLineExpense
{
    [LinqToDB.Mapping.Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [LinqToDB.Mapping.Column] public int MeasurementLineId { get; set; }
    [LinqToDB.Mapping.Column] public int ExpensePeriodLineId { get; set; }
    [LinqToDB.Mapping.Column] public DateTime PeriodInitial { get; set; }
    [LinqToDB.Mapping.Column] public DateTime PeriodFinal { get; set; }
    [LinqToDB.Mapping.Column] public decimal Quantity { get; set; }
}
