/*
 * Declares bulk cancellation of billings, measurement apportionments and partial releases, each
 * taking Ids and a progress callback receiving an int.
 */
namespace ContractOne.Domain.Billings.BillingCancellations;

public interface IBillingCancellationService
{
    void CancelBillings(IEnumerable<int> billingIds, string justification, Action<int> progressBarArgs);
    void CancelMeasurementApportionments(IEnumerable<int> measurementApportionmentIds, string justification, Action<int> progressBarArgs);
    /// <summary>
    /// Unlike the other two calls, this one takes no justification text.
    /// </summary>
    void CancelPartialReleases(IEnumerable<int> measurementApportionmentIds, Action<int> progressBarArgs);
}
