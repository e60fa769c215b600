/*
 * Declares saving a rent-measurement invoice from an order, a measurement and billing calculation
 * parameters, returning an int, and cancelling an existing invoice.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Measurements;

namespace ContractOne.DI.Provisions.RentMeasurements.Services
{
    public interface IRentMeasurementInvoiceService
    {
        int SaveRentMeasurementInvoice(RentMeasurementOrder rentMsrOrder, Measurement measurement, BillingCalcParams billCalcParams);

        void CancelRentMeasurementInvoice(RentMeasurementInvoice rentMsrInvoice);
    }
}
