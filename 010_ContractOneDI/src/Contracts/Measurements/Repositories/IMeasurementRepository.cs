/*
 * Declares persistence for measurements: reads by id or by key, first usage lookup, add, update
 * and cancel. It also has checks for installment reopening and contract blocking.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.Repositories;
public interface IMeasurementRepository
{
    public Measurement Get(int id);
    public Measurement GetByKey(Measurement measurement);
    public int GetFistUsageByMeasurement(int measurementId);
    void Add(Measurement measurement);
    void Update(Measurement measurement);
    Installment GetInstallmentToReOpen(MeasurementLine msrLine);
    bool IsMeasurementImpeditiveToBlockContract(int contractId);
    /// <summary>
    /// If cancelMeasurement is omitted, it is false.
    /// </summary>
    void Cancel(Measurement measurement, bool cancelMeasurement = false);
}
