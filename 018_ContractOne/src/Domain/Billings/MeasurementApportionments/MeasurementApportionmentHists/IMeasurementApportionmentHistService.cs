/*
 * Service mirror of the history repository, with the same two members: list by apportionment id,
 * and add.
 */
namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;

public interface IMeasurementApportionmentHistService
{
    List<MeasurementApportionmentHist> GetByMeasurementApportionmentId(int measurementApportionmentId);
    void Add(MeasurementApportionmentHist measurementApportionmentHist);
}
