/*
 * Storage contract for measurement apportionment lines: fetch one by id or all lines of one
 * apportionment, and add or update a line.
 */
namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

public interface IMeasurementApportionmentLineRepository
{
    MeasurementApportionmentLine Get(int id);
    List<MeasurementApportionmentLine> GetByMeasurementApportionmentId(int measurementApportionmentId);
    void Add(MeasurementApportionmentLine measurementApportionmentLine);
    void Update(MeasurementApportionmentLine measurementApportionmentLine);
}
