/*
 * Declares reads of rent measurement orders, as view models by billing filters and date type, and
 * as entities by rent invoice id.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public interface IRentMeasurementOrderQuery
    {
        List<RentMeasurementViewModel> GetRentMeasurementOrders(BillingFilters filters, string dateType);
        List<RentMeasurementOrder> GetRentOrdersByRentInvoiceId(int rentMsrInvoiceId);
    }
}
