/*
 * Saves and cancels condominium measurement invoices. SaveMeasurementInvoice returns the
 * CondominiumMeasurementInvoice, which is the type CancelMeasurementInvoice later takes.
 */
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements;
using ContractOne.DI.Contracts.Billings.Domain.CondominiumMeasurements.ViewModels;
using ContractOne.DI.Settings;
using System.Collections.Generic;

namespace ContractOne.DI.Contracts.Billings.Interfaces.CondominiumMeasurements
{
    public interface ICondominiumMeasurementInvoiceService
    {
        #region METHODS
        CondominiumMeasurementInvoice SaveMeasurementInvoice(List<CondominiumMeasurementDocMarketing> docMarketings, 
            BillingCalcParams billCalcParams, Setting setting, CompanySource companySource);
        void CancelMeasurementInvoice(CondominiumMeasurementInvoice msrInvoice, bool cancelOnDocDate);
        #endregion
    }
}
