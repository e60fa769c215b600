using System.Linq.Expressions;
using ContractOne.Domain.Measurements.DTOs;

namespace ContractOne.Domain.Measurements;

/// <summary>
/// Persistence for measurements of work done under a contract.
/// </summary>
public interface IMeasurementRepository
{
    Measurement? Get(int id);

    List<Measurement> GetAll();

    List<Measurement> GetByContractId(int contractId);

    void Add(Measurement measurement);

    void Update(Measurement measurement);

    void Remove(Measurement measurement);

    /// <summary>
    /// Highest sequence number used by the contract's measurements; the next one is built from it.
    /// </summary>
    int GetLongestSequence(int contractId);

    bool IsGuaranteedCalculation(int contractId);

    int GetStatus(int measurementId);

    List<MeasurementDocTotalDTO> GetMeasurementDocTotalsByContractId(int contractId);

    bool CheckThatMeasurementPendingApprovalOrCorrectionOrApproved(int contractId);

    bool HasMsrBillingAllowedWithAllowBillingByC1(int contractId);
    List<Measurement> GetMeasurementsByIds(IEnumerable<int> measurementIds);
    /// <summary>
    /// Bulk status change for every measurement matching the expression; returns the count of rows
    /// changed.
    /// </summary>
    int UpdateStatusByFilter(Expression<Func<Measurement, bool>> expression, MeasurementStatusEnum newStatus);

    /// <summary>
    /// Entry of the purchase invoice made from the given purchase order.
    /// </summary>
    int GetPurchaseInvoiceLinkedToPurchaseOrder(int purchaseOrderDocEntry);

    /// <summary>
    /// Whether some measurement was cancelled with the given default reason.
    /// </summary>
    bool ExistDefaultReasonLinkedToContractMeasurement(int defaultReasonId);

    /// <summary>
    /// The web API's measurement lists: pages of a fixed number of measurements, newest first
    /// (skip is a row offset), the page counts of the same filters, and the counts by status.
    /// </summary>
    List<Measurement> GetAllWithPagination(int skip);
    List<Measurement> GetByContractIdWithPagination(int contractId, int skip);
    List<Measurement> GetMeasurementWithSelectedContractByIdOrSequence(int contractId, int value, int skip);
    List<Measurement> GetByIdOrSequence(int value, int skip);
    List<Measurement> GetByStatusWithPagination(List<int> status, int skip, int? contractId);
    List<Measurement> GetByPurchaseStatusWithPagination(List<int> status, int skip, int? contractId);
    List<Measurement> GetAllMeasurementsByStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int skip, int? contractId);
    int GetAllPagesToPagination();
    int GetAllPagesToPaginationByContractId(int contractId);
    int GetAllMeasurementPagesBySelectedStatus(List<int> status, int? contractId);
    int GetAllMeasurementPagesBySelectedPurchaseStatus(List<int> status, int? contractId);
    int GetAllMeasurementPagesBySelectedStatusAndPurchaseStatus(List<int> status, List<int> purchaseStatus, int? contractId);
    List<MeasurementStatus> GetMeasurementStatus();
    List<MeasurementStatusViewModel> GetGroupingStatus();
    List<MeasurementStatusViewModel> GetGroupingStatusByContractId(int contractId);
    List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatus();
    List<MeasurementPurchaseStatusViewModel> GetGroupingPurchaseStatusByContractId(int contractId);
    Measurement? GetMeasurementById(int id);
    Measurement? GetByKeyWithoutlines(int id);
    /// <summary>
    /// True when a measurement of the contract waits for correction.
    /// </summary>
    bool IsExistCorrectionPendingMeasurement(int contractId);
    /// <summary>
    /// What the contract's measurements total, less their lines that are not deducted from the
    /// contract's balance (as IMeasurementLineRepository.GetTotalToNotDeduceFromMsrLines counts them).
    /// </summary>
    decimal GetSumMeasurementedBy(int contractId);
}
