/*
 * Pairs an integer Id with a decimal DocTotal amount.
 */
#nullable enable
namespace ContractOne.Domain.Measurements.DTOs;

public class MeasurementDocTotalDTO
{
    public int Id { get; set; }
    public decimal DocTotal { get; set; }
}
