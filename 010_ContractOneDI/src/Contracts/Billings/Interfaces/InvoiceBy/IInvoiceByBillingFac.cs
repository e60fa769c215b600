/*
 * Builds an invoice from a Billing by appending its parts into a shared StringBuilder. The header,
 * a line, dates and user fields each append in turn. GetInvoiceFromBilling returns the resulting
 * SAPbobsCOM Documents.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using SAPbobsCOM;
using System;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceByBillingFac
    {
        #region METHODS
        Documents GetInvoiceFromBilling(Setting setting, Billing billing, DateTime currentDate);
        void SetInvoice(StringBuilder stringBuilder, Billing billing, Contract contract, Setting setting, DateTime currentDate);
        void SetInvoiceLine(StringBuilder stringBuilder, Billing billing, Contract contract, Setting setting);
        void SetInvoiceDates(StringBuilder stringBuilder, Setting setting, int installmentId, BillingCalcParams billCalcParams, DateTime currentDate);
        /// <summary>
        /// Takes contract and measurement ids rather than the Contract object the other members
        /// take.
        /// </summary>
        void FillUserFields(StringBuilder stringBuilder, Billing billing, int contractId, int measurementId);
        #endregion
    }
}
