/*
 * Declares the measurement workflow: reads, add and update, resubmission for approval, correction,
 * cancellation, installment closing and reopening, and user and value validations.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Contracts.Measurements.Services;
public interface IMeasurementService
{
    public Measurement Get(int id);
    /// <summary>
    /// This takes an int id, whereas IMeasurementRepository.GetByKey takes a whole Measurement.
    /// </summary>
    public Measurement GetByKey(int measurementId);
    public int GetFistUsageByMeasurement(int measurementId);
    void Add(Measurement measurement);
    void Update(Measurement measurement);
    void AddMeasurement(Measurement measurement);
    void UpdateMeasurement(Measurement measurement);
    void ReSendToApproval(Measurement measurement);
    void Corrected(int measurementId);
    void ValidClassificationUser(int contractId);
    /// <summary>
    /// Fills the measurement from one ContractCompanySource. The company database name is passed as
    /// a separate string.
    /// </summary>
    void SetMeasurementByContractCompanySrc(Measurement measurement, ContractCompanySource cntCompSource, string companyDb);
    /// <summary>
    /// If cancelMeasurement is omitted, it is false, matching IMeasurementRepository.Cancel.
    /// </summary>
    void Cancel(Measurement measurement, bool cancelMeasurement = false);
    void CloseInstallments(Measurement measurement);
    void ReOpenInstallmentWhenPendingCorrection(Measurement measurement, MeasurementLine msrLine);
    void FillContractLineUserFieldsTempInMeasurementLine(MeasurementLine measurementLine);
    void ValidateIfYouCanChangeTheValue(Measurement currMeasurement);
}
