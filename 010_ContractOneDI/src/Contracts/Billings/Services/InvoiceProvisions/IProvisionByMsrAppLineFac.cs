/*
 * Writes provision lines, grouped or simple, into a SAPbobsCOM Documents.
 */
using ContractOne.DI.Contracts.Billings.Domain;
using ContractOne.DI.Settings;
using SAPbobsCOM;

namespace ContractOne.DI.Contracts.Billings.Services.InvoiceProvisions
{
    public interface IProvisionByMsrAppLineFac
    {
        #region METHODS
        void SetLinesGroupedOrSimple(Setting setting, MeasurementApportionment msrApportionment, Contract contract, Documents documentSbo, string companyDb, bool isFirstLine);
        #endregion
    }
}
