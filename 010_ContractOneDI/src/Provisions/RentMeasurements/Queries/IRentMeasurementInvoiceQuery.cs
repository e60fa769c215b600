/*
 * Declares one read returning rent measurement invoice view models from billing filters plus a
 * separate dateType string.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public interface IRentMeasurementInvoiceQuery
    {
        List<RentMeasurementViewModel> GetRentMeasurementInvoices(BillingFilters filters, string dateType);
    }
}
