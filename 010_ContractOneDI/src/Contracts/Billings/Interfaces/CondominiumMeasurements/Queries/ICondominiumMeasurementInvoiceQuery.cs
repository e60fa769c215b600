/*
 * Lists condominium measurement invoices for the billing screens.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements.Queries
{
    public interface ICondominiumMeasurementInvoiceQuery
    {
        #region METHODS
        /// <summary>
        /// dateType is a plain string naming which date the filters apply to.
        /// </summary>
        List<CondominiumMeasurementDocMarketing> GetMeasurementInvoices(BillingFilters filters, string dateType);
        #endregion
    }
}
