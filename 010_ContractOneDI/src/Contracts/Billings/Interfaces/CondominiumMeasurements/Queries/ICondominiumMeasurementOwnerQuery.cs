/*
 * Reads measurement owners by measurement or by order. It answers three all-owners status checks
 * keyed by condominium measurement id.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementOwnerQuery
    {
        #region METHODS
        List<CondominiumMeasurementOwner> GetMsrOwnersByCondMsrId(int condMsrId);
        List<CondominiumMeasurementOwner> GetMsrOwnersByMsrOrderId(int msrOrderId);
        /// <summary>
        /// Each All* check returns one bool for a whole measurement, so callers cannot tell from it
        /// how many owners fail.
        /// </summary>
        bool AllMsrOwnersCanceleds(int condMsrId);
        bool AllMsrOwnersProvisioneds(int condMsrId);
        bool AllMsrOwnersAlloweds(int condMsrId);
        #endregion
    }
}
