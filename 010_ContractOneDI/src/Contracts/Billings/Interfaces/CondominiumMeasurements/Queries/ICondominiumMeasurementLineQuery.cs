/*
 * Looks up a condominium measurement line from a measurement owner id.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementLineQuery
    {
        #region METHODS
        CondominiumMeasurementLine GetCondMsrLineByMsrOwnerId(int msrOwnerId);
        #endregion
    }
}
