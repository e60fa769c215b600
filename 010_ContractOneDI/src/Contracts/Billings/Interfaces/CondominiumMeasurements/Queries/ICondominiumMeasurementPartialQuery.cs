/*
 * Loads partial condominium measurements and then enriches them in a second call.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementPartialQuery
    {
        #region METHODS
        List<CondominiumMeasurementPartial> GetMsrsPartialAllowedProvisionedToAllow(BillingFilters filters, string dateType);
        /// <summary>
        /// Returns void, so product owners are added into the items of the passed list.
        /// </summary>
        void AddProductsOwners(List<CondominiumMeasurementPartial> msrPartials);
        #endregion
    }
}
