/*
 * Provisions sales orders, single by Billing or grouped by apportionment.
 */
using ContractOne.DI.Contracts.Billings.Domain;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Services
{
    public interface IOrderProvisionService
    {
        #region METHODS
        /// <summary>
        /// Both methods return IOrderProvisionReturn, so callers read the entry and status the same
        /// way.
        /// </summary>
        IOrderProvisionReturn ProvisionSalesOrder(Billing billing);
        IOrderProvisionReturn ProvisionSalesOrderGroup(MeasurementApportionment msrApportionment);
        #endregion
    }
}
