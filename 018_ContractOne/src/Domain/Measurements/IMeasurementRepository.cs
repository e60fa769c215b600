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
}
