/*
 * Writes one provision line straight into a SAPbobsCOM Documents, not a StringBuilder.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions
{
    public interface IProvisionByMsrAppFac
    {
        #region METHODS
        /// <summary>
        /// isFirstLine lets the caller mark the first line of the document.
        /// </summary>
        void SetLine(Setting setting, MeasurementApportionment msrApp, Contract contract, Documents documentSbo, string companyDb, bool isFirstLine);
        #endregion
    }
}
