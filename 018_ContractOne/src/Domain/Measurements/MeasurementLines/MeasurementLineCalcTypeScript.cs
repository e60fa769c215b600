/*
 * Maps one IV_C1_MeasurementLineCalcTypeScript row through LinqToDB: a script record tied to a
 * measurement line by MeasurementLineId, holding a calculation type code, two query texts,
 * DocTotal and BaseValue.
 */
using LinqToDB.Mapping;

namespace ContractOne.Domain.Measurements.MeasurementLines;

[Table(Name = "IV_C1_MeasurementLineCalcTypeScript")]
public class MeasurementLineCalcTypeScript
{
    [Column(IsPrimaryKey = true, IsIdentity = true)]
    public int Id { get; set; }
    [Column]
    public int MeasurementLineId { get; set; }
    [Column]
    public int CalculationTypeId { get; set; }
    [Column]
    public string? Description { get; set; }
    [Column]
    public string? Query { get; set; }
    [Column]
    public string? QueryFinal { get; set; }
    [Column]
    public decimal DocTotal { get; set; }
    [Column]
    public decimal BaseValue { get; set; }
}
