/*
 * Lists the tax rows of one measurement line by its id.
 */
namespace ContractOne.Domain.Measurements.MeasurementLines.MeasurementLineTaxes;

public interface IMeasurementLineTaxRepository
{
    List<MeasurementLineTax> GetByMeasurementLineId(int measurementLineId);
}
