/*
 * Grouped counterpart of IOrderProvisionFac, keyed on a MeasurementApportionment.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories
{
    public interface IOrderProvisionGroupFac
    {
        #region METHODS
        T GetSalesOrder<T>(MeasurementApportionment msrApportionment, Contract contract, Setting setting);
        #endregion
    }
}
