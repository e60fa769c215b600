/*
 * Service contract for measurement apportionment lines that adds two factories to the repository
 * operations. Both build a line from a measurement, a measurement line and the settings. Only
 * CreateMeasurementApportionmentLineToAllow also receives a contract apportionment; the other
 * builds from the measurement lines alone.
 */
using ContractOne.Domain.Contracts.ContractLines.Apportionments;
using ContractOne.Domain.Measurements;
using ContractOne.Domain.Measurements.MeasurementLines;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentLines;

public interface IMeasurementApportionmentLineService
{
    MeasurementApportionmentLine Get(int id);
    List<MeasurementApportionmentLine> GetByMeasurementApportionmentId(int measurementApportionmentId);
    void Add(MeasurementApportionmentLine measurementApportionmentLine);
    void Update(MeasurementApportionmentLine measurementApportionmentLine);
    MeasurementApportionmentLine CreateMeasurementApportionmentLineToAllow(Measurement measurement, MeasurementLine measurementLine, Apportionment apportionment, Setting setting);
    MeasurementApportionmentLine CreateMeasurementApportionmentLineByMeasurementLines(Measurement measurement, MeasurementLine measurementLine, Setting setting);
}
