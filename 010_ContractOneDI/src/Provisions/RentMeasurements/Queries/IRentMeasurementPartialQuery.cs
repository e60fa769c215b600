/*
 * Declares a query returning rent-measurement partials for billing filters and a date-type string,
 * plus a void step that receives such a list.
 */
using ContractOne.DI.Contracts.Billings;
using ContractOne.DI.Provisions.RentMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Provisions.RentMeasurements.Queries
{
    public interface IRentMeasurementPartialQuery
    {
        List<RentMeasurementPartial> GetRentMsrsPartialAllowedProvisionedToAllow(BillingFilters filters, string dateType);

        void AddProductsBeneficiaries(List<RentMeasurementPartial> rentMsPartials);
    }
}
