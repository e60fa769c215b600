/*
 * Has the same signature as IInvoiceLineByMsrAppFac, so the two can be swapped at injection.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using System.Text;

namespace ContractOne.DI.Contracts.Billings.Interfaces.InvoiceBy
{
    public interface IInvoiceLineByMsrAppLineFac
    {
        #region METHODS
        void SetInvoiceLine(StringBuilder stringBuilder, MeasurementApportionment msrApp, Setting setting, Contract contract, string companyDb);
        #endregion
    }
}
