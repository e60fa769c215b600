/*
 * Reads condominium measurement orders. It lists them by filter, and separately finds the orders
 * linked to one measurement invoice.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementOrderQuery
    {
        #region METHODS
        List<CondominiumMeasurementDocMarketing> GetMeasurementOrders(BillingFilters filters, string dateType);
        List<CondominiumMeasurementOrder> GetMsrOrdersByMsrInvoiceId(int msrInvoiceId);
        #endregion
    }
}
