/*
 * Builds a grouped invoice from a sales order, appending header, lines and dates into one
 * StringBuilder. It differs from the single variant by taking an ISboRepository and a leaner date
 * method.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Sbo.Interfaces;
using ContractOne.DI.Settings;
using SAPbobsCOM;
using System;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceBySalesOrderFacGroup
    {
        #region METHODS
        Documents GetInvoiceGroupFromSalesOrder(Setting setting, Billing billing, ISboRepository sboRepository, DateTime currentDate);
        void SetInvoice(StringBuilder stringBuilder, Documents salesOrder, Billing billing, DateTime currentDate, Setting setting);
        void SetInvoiceLine(StringBuilder stringBuilder, Billing billing, DateTime currentDate, Setting setting);
        /// <summary>
        /// Unlike the non-grouped variants, takes neither a Setting nor an installmentId.
        /// </summary>
        void SetInvoiceDates(StringBuilder stringBuilder, BillingCalcParams billCalcParams, DateTime currentDate);
        #endregion
    }
}
