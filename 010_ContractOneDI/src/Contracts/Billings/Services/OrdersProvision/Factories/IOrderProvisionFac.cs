/*
 * Builds a sales order as any type T the caller names.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings.Services.OrdersProvision.Factories
{
    public interface IOrderProvisionFac
    {
        #region METHODS
        /// <summary>
        /// T has no constraint, so any type compiles, and a mismatch shows only at runtime.
        /// </summary>
        T GetSalesOrder<T>(Billing billing, Contract contract, ContractLine contractLine, Setting setting);
        #endregion
    }
}
