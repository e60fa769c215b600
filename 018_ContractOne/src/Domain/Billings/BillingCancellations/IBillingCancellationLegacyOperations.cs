/*
 * Declares legacy cancellation operations: open a disposable transaction exposing the SAP company
 * object, and cancel a measurement by Id.
 */
using SAPbobsCOM;





namespace ContractOne.Domain.Billings.BillingCancellations;

public interface IBillingCancellationLegacyOperations
{
    ILegacyTransaction BeginTransaction();
    void CancelMeasurement(int measurementId);
}

public interface ILegacyTransaction : IDisposable
{
    ICompany SapCompany { get; }
    void Complete();
}
