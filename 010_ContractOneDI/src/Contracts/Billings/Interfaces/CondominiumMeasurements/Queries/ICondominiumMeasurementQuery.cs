/*
 * Returns TableQuery objects for product and owner lookups, plus one method that runs a filter
 * straight into view models.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using Obberel.DI;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementQuery
    {
        #region METHODS
        TableQuery GetProductsPostableQuery();
        TableQuery GetProductsPostableByUndertakingQuery(string undertakingCode);
        /// <summary>
        /// The next method is the same query narrowed to one productCode.
        /// </summary>
        TableQuery GetProductOwnersByPeriodActiveQuery();
        TableQuery GetProductOwnersByPeriodActiveAndProductCodeQuery(string productCode);
        List<CondominiumMeasurementViewModel> GetCondominiumMeasurementViewModels(CondominiumMsrViewModelFilter filters);
        #endregion
    }
}
