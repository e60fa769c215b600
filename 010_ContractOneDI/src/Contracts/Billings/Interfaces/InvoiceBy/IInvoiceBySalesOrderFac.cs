/*
 * Builds an invoice from an existing sales order. The header, a line and dates are appended into a
 * shared StringBuilder. GetInvoiceFromSalesOrder returns the SAPbobsCOM Documents.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using SAPbobsCOM;
using System;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceBySalesOrderFac
    {
        #region METHODS
        Documents GetInvoiceFromSalesOrder(Setting setting, Billing billing, DateTime currentDate);
        void SetInvoice(StringBuilder stringBuilder, Documents salesOrder, Billing billing, Setting setting, DateTime currentDate);
        void SetInvoiceLine(StringBuilder stringBuilder, Documents salesOrder, Billing billing);
        /// <summary>
        /// Same signature as IInvoiceByBillingFac.SetInvoiceDates, including the installmentId.
        /// </summary>
        void SetInvoiceDates(StringBuilder stringBuilder, Setting setting, int installmentId, BillingCalcParams billCalcParams, DateTime currentDate);
        #endregion
    }
}
