/*
 * Service contract for measurements: it reads them by id, contract or id list, builds and corrects
 * them from a contract and settings, deducts their values from contract balances, and handles
 * their user fields and price-guarantee additives. Add, DeuctedBalanceContractLine,
 * DeductBalanceDiscountContract and DeduceValue take the server date as an argument.
 */
using ContractOne.Domain.Contracts;
using ContractOne.Domain.Measurements.DTOs;
using ContractOne.Domain.Measurements.MeasurementDownPayments;
using ContractOne.Domain.UserFieldsDoc;
using ContractOne.Common.Sbo;
using ContractOne.Domain.Settings;

namespace ContractOne.Domain.Measurements;

public interface IMeasurementService
{
    Measurement? Get(int id);

    List<Measurement> GetAll();

    List<Measurement> GetByContractId(int contractId);

    bool IsGuaranteedCalculation(int contractId);

    /// <summary>
    /// Tests a measurement, given by id, against one MeasurementStatusEnum value; the repository
    /// counterpart GetStatus returns the status as a plain int.
    /// </summary>
    bool IsMeasurementStatus(int measurementId, MeasurementStatusEnum status);

    void Add(Measurement measurement, Setting setting, Contract contract, DateTime serverDate);

    void Update(Measurement measurement);

    void CalculateAndValidateMeasurement(Measurement measurement, Setting setting, Contract contract);

    void CorrectBeforeAdd(Measurement measurement, Setting setting);

    void FillMeasurementByContractHeaderInfo(Measurement measurement, Contract contract);

    void SetReferenceInitialAndFinal(Measurement measurement, DateTime? referenceDateInitial, DateTime? referenceDateFinal);

    void DeuctedBalanceContractLine(Measurement measurement, Setting setting, Contract contract, DateTime serverDate);

    void DeductBalanceDiscountContract(Measurement measurement, DateTime serverDate);

    void SetSequenceNumber(Measurement measurement);

    List<MeasurementDocTotalDTO> GetMeasurementDocTotalsByContractId(int contractId);

    decimal GetSumMeasurementedBy(int contractId);

    /// <summary>
    /// msrStatus defaults to PendingApproved when the caller passes none.
    /// </summary>
    void AddAdditiveFromPriceGuarantee(
        Measurement measurement,
        MeasurementStatusEnum msrStatus = MeasurementStatusEnum.PendingApproved);

    void DeduceValue(Measurement measurement, Setting setting, Contract contract, DateTime serverDate);

    void UpdateMeasurmentTotal(Contract contract);

    /// <summary>
    /// This method and GetUserFieldsWithValueFromMeasurement take the same eYesNo existOnSap flag.
    /// </summary>
    void FillUserFieldsWithValueTempInMeasurement(Measurement measurement, eYesNo existOnSap);

    List<UserFieldD> GetUserFieldsWithValueFromMeasurement(int measurementId, eYesNo existOnSap);

    void FillLines(Measurement measurement);

    bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId);

    bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId);

    List<Measurement> GetMeasurementsByIds(IEnumerable<int> measurementIds);

    void UpdateApprovedMeasurement(Measurement measurement);
}
