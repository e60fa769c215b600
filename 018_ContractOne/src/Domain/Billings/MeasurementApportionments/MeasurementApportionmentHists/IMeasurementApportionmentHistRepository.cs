/*
 * Storage contract for apportionment history records: list all records for one apportionment id,
 * or add one.
 */
namespace ContractOne.Domain.Billings.MeasurementApportionments.MeasurementApportionmentHists;

public interface IMeasurementApportionmentHistRepository
{
    List<MeasurementApportionmentHist> GetByMeasurementApportionmentId(int measurementApportionmentId);
    void Add(MeasurementApportionmentHist measurementApportionmentHist);
}
