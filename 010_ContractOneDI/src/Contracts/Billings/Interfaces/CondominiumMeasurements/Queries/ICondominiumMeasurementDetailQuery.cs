/*
 * Provides condominium measurement details at three levels. Results are fetched by filter, then
 * lines by a condominium measurement id, then undertakings by a measurement line id.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels.CondominiumMeasurementDetails;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementDetailQuery
    {
        #region METHODS
        List<CondominiumMeasurementDetail> GetCondominiumMeasurementDetails(CondominiumMsrViewModelFilter filters);
        List<CondominiumMeasurementLineDetail> GetCondominiumMeasurementLineDetails(int condominiumMsrId);
        List<CondominiumMeasurementUndertakingDetail> GetCondominiumMeasurementUndertakingDetails(int condMsrLineId);
        #endregion
    }
}
