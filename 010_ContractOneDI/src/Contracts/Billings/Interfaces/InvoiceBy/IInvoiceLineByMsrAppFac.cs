/*
 * Appends one invoice line built from a MeasurementApportionment into a StringBuilder.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceLineByMsrAppFac
    {
        #region METHODS
        void SetInvoiceLine(StringBuilder stringBuilder, MeasurementApportionment msrApp, Setting setting, Contract contract, string companyDb);
        #endregion
    }
}
